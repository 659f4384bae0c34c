/*
 * Runs the bill payment scenario on its own gateway and checks both the screens and the gateway's
 * state after each payment. The device reads its phone contacts from the LORVOVIO_DEVICE_CONTACTS
 * environment variable, so the test sets it before Run and clears it in finally even when an
 * assertion fails. Run takes amina's first two accounts as the current and savings accounts whose
 * postings and balances it checks.
 */
using System;
using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina pays her Kenya Power bill, whose amount the biller presents for her account
	/// number, and saves the biller; buys a data bundle for a contact's number; pays her saved
	/// DStv. An account number that the biller's rule refuses and an empty amount are refused
	/// first, and the biller saved in the run is listed next time.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class BillPaymentTests
	{
		[Fact]
		public void AminaPaysAPresentedBillADataBundleAndASavedBiller()
		{
			// A gateway of its own, as the payments change the balances other tests read.
			using var fixture = new GatewayFixture();
			var amina = fixture.Gateway.State.FindCustomer("amina");
			// Contacts are name=number pairs separated by semicolons; Grace is picked later from
			// this list.
			Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CONTACTS", "Brian Otieno=0722000111;Grace Achieng=0733445566");
			try
			{
				Run(fixture, amina.Accounts[0], amina.Accounts[1]);
			}
			finally
			{
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CONTACTS", null);
			}
		}

		private static void Run(GatewayFixture fixture, GatewayServer.BankAccount current, GatewayServer.BankAccount savings)
		{
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Pay bills");
			device.Tap("Pay a new biller");
			device.Tap("Electricity");
			device.Tap("Kenya Power");
			device.Type("Account number", "1234");
			device.Tap("Continue");
			// Four digits fail the biller's format rule and the error shows under the field.
			Assert.Contains("Account number: [1234]\n[Account number]\n[The format is not correct.]", device.Screen());

			device.Type("Account number", "12345678");
			device.Tap("Save this recipient");
			device.Type("Recipient name", "Home power");
			device.Tap("Continue");
			// For 12345678 the biller presents an unpaid bill of 3,450.00 in the holder's name.
			Assert.Matches(@"Unpaid\s+Kenya Power\s+Account holder:\s+AMINA W ODHIAMBO\s+Amount payable:\s+Ksh3,450\.00\s+Due date:\s+05/06/2025", device.Screen());
			device.Tap("Continue");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Tap("Continue");
			// Continuing without an amount is refused.
			Assert.Contains("[Please enter an amount.]", device.Screen());
			device.Type("Amount", "3450");
			device.Tap("Continue");
			Assert.Matches(@"3,450\.00\s+To\s+Home power\s+Kenya Power\s+12345678\s+From\s+Current Account", device.Screen());
			device.Tap("Pay");
			Assert.Contains("KES 3,450.00 was paid to Kenya Power for 12345678.", device.Screen());
			// The payment is the newest posting on the current account: a debit of 3450 of type BP
			// under the saved nickname.
			var bill = current.Transactions.Last();
			Assert.Equal((-3450m, "BP", "Home power"), (bill.Amount, bill.Type, bill.Beneficiary));
			// Paying the whole presented amount leaves the biller's first bill at zero.
			Assert.Equal(0m, fixture.Gateway.State.Billers.Single(biller => biller.Id == "KPLC").Bills[0].Amount);

			device.Tap("OK");
			device.Tap("More");
			device.Tap("Pay bills");
			device.Tap("Pay a new biller");
			device.Type("Search", "data");
			device.Tap("Safaricom Data");
			device.Tap("Buy for");
			device.Tap("Another number");
			// Opens the contact picker, which searching gr narrows to Grace.
			device.Tap("contact");
			device.Type("Search", "gr");
			device.Tap("Grace Achieng 0733445566");
			Assert.Contains("Mobile number: [0733445566]", device.Screen());
			device.Tap("Continue");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Tap("Data bundle");
			device.Tap("Weekly 6 GB");
			device.Tap("Continue");
			Assert.Matches(@"700\.00\s+To\s+Safaricom Data[\s\S]+Data bundle\s+Weekly 6 GB\s+Package\s+6 GB for 7 days", device.Screen());
			device.Tap("Pay");
			Assert.Contains("KES 700.00 was paid to Safaricom Data Weekly 6 GB for 0733445566.", device.Screen());
			// Both payments come off the current account: 150,340.50 - 3,450 - 700 = 146,190.50.
			Assert.Equal(150340.50m - 3450m - 700m, current.AvailableBalance);

			device.Tap("OK");
			device.Tap("More");
			device.Tap("Pay bills");
			// Saved billers are grouped under their first letter, F then H; Home power is the one
			// saved earlier in this run.
			Assert.Matches(@"F\s+- \[<image: pay_a_bill>\]\s+\[Family DStv\]\s+H\s+- \[<image: pay_a_bill>\]\s+\[Home power\]", device.Screen());
			device.Tap("Family DStv");
			device.Tap("From account");
			device.Tap("Savings Account");
			device.Type("Amount", "2500");
			device.Tap("Continue");
			device.Tap("Pay");
			Assert.Contains("KES 2,500.00 was paid to DStv for 7012345678.", device.Screen());
			// The savings payment is checked on Balance: 480,000 - 2,500 = 477,500.
			Assert.Equal(480000m - 2500m, savings.Balance);
		}
	}
}
