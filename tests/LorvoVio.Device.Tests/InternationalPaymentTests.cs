/*
 * Pays a new beneficiary abroad in dollars, then pays the same person again in euros, on a fresh
 * gateway. The test checks each review's conversion and charges and the resulting balances in
 * gateway state. The beneficiary saved during the first payment is the one tapped by name for the
 * second.
 */
using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina adds a beneficiary abroad in three steps (an empty account number and a
	/// SWIFT code of no bank refused on the way), pays him 100 USD with the rate, equivalent and
	/// charges on the review, and then 250 EUR as a saved beneficiary.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class InternationalPaymentTests
	{
		[Fact]
		public void AminaPaysANewBeneficiaryAbroadThenPaysHimAgainInEuros()
		{
			// A gateway of its own, as the payments change the balances other tests read.
			using var fixture = new GatewayFixture();
			var accounts = fixture.Gateway.State.FindCustomer("amina").Accounts;
			var (current, savings) = (accounts.Single(account => account.Number == "2034567890"), accounts.Single(account => account.Number == "2034567891"));
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Pay abroad");
			device.Tap("New beneficiary");
			device.Type("Name", "John Smith");
			device.Type("Address line 1", "12 Park Avenue");
			device.Type("City", "New York");
			device.Tap("Country");
			device.Tap("United States");
			device.Tap("Continue");
			// The first Continue leaves the name and address step; the second is refused because
			// no account number was entered.
			device.Tap("Continue");
			Assert.Contains("[Please enter the account number or IBAN.]", device.Screen());

			device.Type("Account number or IBAN", "4012888812");
			device.Tap("Continue");
			device.Tap("Bank SWIFT code");
			device.Type("SWIFT code", "XXXXUS33");
			// The unknown code is reported as it is typed, with no tap needed; a known code offers
			// its bank as an option to pick.
			Assert.Contains("No bank has this SWIFT code.", device.Screen());
			device.Type("SWIFT code", "CITIUS33");
			device.Tap("CITIUS33 - New York");
			device.Tap("Save this recipient");
			device.Tap("Continue");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Tap("Currency");
			device.Tap("USD");
			Assert.Contains("1 USD = 129.5 KES\n[Enter rate]", device.Screen());
			device.Type("Amount", "100");
			device.Tap("Charges paid by");
			device.Tap("Shared: I pay my bank's charges");
			device.Tap("Reason for payment");
			device.Tap("Education fees");
			device.Tap("Next");
			// 100 USD at 129.5 gives 12,950 KES, and shared charges add KES 1,500.
			Assert.Matches(@"USD\s+100\.00\s+To\s+John Smith\s+Citibank N\.A\.\s+4012888812[\s\S]+Exchange rate\s+1 USD = 129\.5 KES\s+Equivalent amount\s+12,950\.00Ksh\s+Charges of KES 1,500\.00 are debited from your Current Account", device.Screen());
			device.Tap("Confirm");
			Assert.Contains("USD 100.00 was sent to John Smith at Citibank N.A., New York. KES 14,450.00 was debited from your Current Account.", device.Screen());
			// The current account is debited 12,950 + 1,500 = 14,450.
			Assert.Equal(150340.50m - 14450m, current.AvailableBalance);

			device.Tap("Done");
			device.Tap("More");
			device.Tap("Pay abroad");
			device.Tap("John Smith");
			device.Tap("From account");
			device.Tap("Savings Account");
			device.Tap("Currency");
			device.Tap("EUR");
			device.Type("Amount", "250");
			device.Tap("Charges paid by");
			device.Tap("I pay all charges");
			device.Tap("Reason for payment");
			device.Tap("Family support");
			device.Tap("Next");
			// 250 EUR at 140.25 gives 35,062.50 KES, and paying all charges costs KES 3,000.
			Assert.Matches(@"EUR\s+250\.00\s+To\s+John Smith[\s\S]+1 EUR = 140\.25 KES\s+Equivalent amount\s+35,062\.50Ksh\s+Charges of KES 3,000\.00", device.Screen());
			device.Tap("Confirm");
			Assert.Contains("EUR 250.00 was sent to John Smith at Citibank N.A., New York.", device.Screen());
			// Savings drop by 35,062.50 + 3,000 to 441,937.50, and two entries share the reference
			// of the last transaction.
			Assert.Equal((480000m - 35062.50m - 3000m, 2), (savings.Balance, savings.Transactions.Count(item => item.Reference == savings.Transactions.Last().Reference)));
		}
	}
}
