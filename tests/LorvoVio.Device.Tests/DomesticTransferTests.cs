/*
 * Pays two beneficiaries from Amina's accounts on a fresh gateway and checks the amounts against
 * the gateway's account objects. The accounts, including Esther's, are fetched before launch. The
 * reference number on the success screen ties what the screen shows to the transactions booked.
 * The second payment creates and saves a beneficiary, and the test checks its stored fields and
 * its place in the list afterwards.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// From the More tab's "Pay a beneficiary" amina pays a saved beneficiary at this
	/// bank (an amount above her balance refused first), then a new one at another bank found
	/// through the branch lookups (an empty account number refused first), saved and listed after.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class DomesticTransferTests
	{
		[Fact]
		public void AminaPaysASavedBeneficiaryThenANewOneSheSaves()
		{
			// A gateway of its own, so the balances the other tests read stay as seeded.
			using var fixture = new GatewayFixture();
			var state = fixture.Gateway.State;
			var amina = state.FindCustomer("amina");
			var (current, savings) = (amina.Accounts.Single(account => account.Number == "2034567890"), amina.Accounts.Single(account => account.Number == "2034567891"));
			// Esther's account is searched for by its number across every customer's accounts.
			var esther = state.Customers.SelectMany(customer => customer.Accounts).Single(account => account.Number == "2089012346");
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Pay a beneficiary");
			// Beneficiaries are listed under first-letter headings, E before K.
			Assert.Matches(@"E\s+- \[<image: domestic>\]\s+\[Esther Otieno\]\s+K\s+- \[<image: domestic>\]\s+\[Kamau Hardware\]", device.Screen());

			device.Tap("Esther Otieno");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Type("Amount", "150300");
			device.Type("Reference", "Rent share");
			device.Tap("Continue");
			// 150,300 plus the fee of 55 is 150,355, which is above the 150,340.50 available, so
			// the payment is refused.
			Assert.Contains("The amount and its fee of KES 55.00 are more than the available balance of your Current Account (KES 150,340.50).", device.Screen());
			device.Tap("OK");
			device.Type("Amount", "1000");
			device.Tap("Continue");
			Assert.Matches(@"1,000\.00\s+To\s+Esther Otieno\s+2089012346\s+Obsato Bank Kenya\s+From\s+Current Account\s+\*+7890\s+Reference\s+Rent share\s+A fee of KES 55\.00 applies to this transfer\.", device.Screen());
			device.Tap("Confirm");
			var success = device.Screen();
			Assert.Contains("KES 1,000.00 was sent to Esther Akinyi Otieno at Obsato Bank Kenya. A fee of KES 55.00 was charged.", success);
			var reference = Regex.Match(success, @"Reference number\s+(TX\d+)").Groups[1].Value;
			// The transfer and its fee are booked as two debits: one carries the reference, and
			// the other is described as "Transfer fee" followed by that reference.
			Assert.Equal((-1000m, -55m), (current.Transactions.Single(item => item.Reference == reference).Amount, current.Transactions.Single(item => item.Description == "Transfer fee " + reference).Amount));
			// The current account loses 1,055, leaving 149,285.50, while Esther's balance rises by
			// the 1,000 alone.
			Assert.Equal((150340.50m - 1055m, 18450m + 1000m), (current.AvailableBalance, esther.Balance));

			device.Tap("Done");
			device.Tap("More");
			device.Tap("Pay a beneficiary");
			device.Tap("New beneficiary");
			device.Type("Name", "Wanjiku Mwangi");
			device.Tap("Continue");
			Assert.Contains("[Account number/Combi number required]", device.Screen());
			device.Tap("Look it up");
			device.Tap("Upper Hill (180)");
			device.Tap("Branch code");
			// After the Upper Hill lookup, the branch list no longer names Obsato Bank Kenya, the
			// bank of the first payment.
			Assert.DoesNotContain("Obsato Bank Kenya", device.Screen());
			device.Tap("Digo Road (057)");
			device.Type("Account number", "0170123456");
			device.Tap("Save this recipient");
			device.Tap("Continue");
			device.Tap("From account");
			device.Tap("Savings Account");
			device.Type("Amount", "2500");
			device.Tap("Continue");
			device.Tap("Confirm");
			Assert.Contains("KES 2,500.00 was sent to Wanjiku Mwangi at Equity Bank Kenya.", device.Screen());
			// The transfer to the other bank also costs 55, so savings fall by 2,555 to 477,445.
			Assert.Equal(480000m - 2555m, savings.Balance);
			var saved = amina.Beneficiaries.Single(beneficiary => beneficiary.Name == "Wanjiku Mwangi");
			// The saved beneficiary keeps bank code 68 and the branch code 057 picked in the
			// lookup.
			Assert.Equal(("DAC", "0170123456", "68", "057"), (saved.Type, saved.Number, saved.BankCode, saved.BranchCode));

			device.Tap("Done");
			device.Tap("More");
			device.Tap("Pay a beneficiary");
			Assert.Contains("[Wanjiku Mwangi]", device.Screen());
		}
	}
}
