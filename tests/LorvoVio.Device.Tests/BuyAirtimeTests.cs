/*
 * Runs the airtime scenario on its own gateway, with two phone contacts supplied through
 * LORVOVIO_DEVICE_CONTACTS for the length of the test. After the three purchases it checks the
 * current account's balance and its PA postings on the gateway, then the app's transaction history
 * filtered to airtime. Each purchase starts again from the More tab.
 */
using System;
using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina buys airtime for her own number (an amount below the network's limit
	/// refused first), for a contact picked from the phone's list (a number too long refused first)
	/// whom she saves, and then for that saved recipient; her history lists the three purchases.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class BuyAirtimeTests
	{
		[Fact]
		public void AminaBuysAirtimeForHerNumberForAContactSavedAndForTheSavedRecipient()
		{
			// A gateway of its own, as the purchases change the balance other tests read.
			using var fixture = new GatewayFixture();
			var amina = fixture.Gateway.State.FindCustomer("amina");
			Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CONTACTS", "Peter Otieno=+254733444555;Grace Achieng=0700123456");
			try
			{
				using var device = fixture.Launch();
				device.Tap("Get started");
				device.Type("Username", "amina");
				device.Type("Password", "Amina#2024");
				device.Tap("Log in");
				device.Tap("No");
				device.Tap("More");
				device.Tap("Buy airtime");
				// Only Mum is saved at first; $ after TrimEnd makes her the last row.
				Assert.Matches(@"\[My number\][^-]+\[Another number\][^-]+- \[<image: airtime>\]\s+\[Mum\]\s+\[0722111222\]$", device.Screen().TrimEnd());

				device.Tap("My number");
				device.Tap("Service provider");
				device.Tap("Safaricom");
				// My number fills in the customer's own number and disables the contact button.
				Assert.Contains("Mobile number: [+254712345678]\n[contact] (disabled)", device.Screen());
				device.Tap("Continue");
				device.Tap("From account");
				device.Tap("Current Account");
				// 5 is below the 10.00 minimum, so Continue gives the limit message.
				device.Type("Amount", "5");
				device.Tap("Continue");
				Assert.Contains("Safaricom airtime is sold from KES 10.00 to KES 10,000.00.", device.Screen());
				device.Tap("OK");
				device.Type("Amount", "100");
				device.Tap("Continue");
				// The account shows masked down to its last four digits, 7890.
				Assert.Matches(@"100\.00\s+To\s+\+254712345678\s+Safaricom\s+From\s+Current Account\s+\*+7890\s+Mobile number\s+\+254712345678\s+Network\s+Safaricom\s+\[Buy now\]", device.Screen());
				device.Tap("Buy now");
				// The confirmation gives the number in local form, 0712345678, while the form
				// showed +254712345678.
				Assert.Contains("KES 100.00 of Safaricom airtime was sent to 0712345678.", device.Screen());
				device.Tap("OK");

				device.Tap("More");
				device.Tap("Buy airtime");
				device.Tap("Another number");
				device.Tap("Service provider");
				device.Tap("Airtel");
				// Fourteen digits fail the length rule.
				device.Type("Mobile number", "07334445551234");
				device.Tap("Continue");
				Assert.Contains("[The length is not correct.]", device.Screen());
				device.Tap("contact");
				// Picking the contact replaces the typed number; the purchase later goes to
				// 0733444555, the local form of Peter's number.
				device.Tap("Peter Otieno +254733444555");
				device.Tap("Save this recipient");
				device.Tap("Continue");
				// Save this recipient makes the name required.
				Assert.Contains("[Please enter the recipient's name.]", device.Screen());
				device.Type("Name", "Peter");
				device.Tap("Continue");
				device.Tap("From account");
				device.Tap("Current Account");
				device.Type("Amount", "250");
				device.Tap("Continue");
				device.Tap("Buy now");
				Assert.Contains("KES 250.00 of Airtel airtime was sent to 0733444555.", device.Screen());
				device.Tap("OK");

				device.Tap("More");
				device.Tap("Buy airtime");
				// Peter now follows Mum under his initial P, as the last saved row.
				Assert.Matches(@"\[Mum\]\s+\[0722111222\]\s+P\s+- \[<image: airtime>\]\s+\[Peter\]\s+\[0733444555\]$", device.Screen().TrimEnd());
				device.Tap("Peter");
				Assert.Contains("Airtime for\nPeter - 0733444555", device.Screen());
				device.Tap("From account");
				device.Tap("Current Account");
				device.Type("Amount", "50");
				device.Tap("Continue");
				device.Tap("Buy now");
				Assert.Contains("KES 50.00 of Airtel airtime was sent to 0733444555.", device.Screen());
				device.Tap("OK");

				var current = amina.Accounts.Single(account => account.Number == "2034567890");
				// The three purchases, 100 + 250 + 50 = 400, all come off the current account.
				Assert.Equal(150340.50m - 400m, current.AvailableBalance);
				// PA postings carry the beneficiary: the bare number for her own line and the
				// saved name for both of Peter's.
				Assert.Equal(new[] { "0712345678", "Peter", "Peter" }, current.Transactions.Where(posting => posting.Type == "PA").Select(posting => posting.Beneficiary));
				device.Tap("More");
				device.Tap("Transaction history");
				device.Tap("Transaction type");
				device.Tap("Airtime");
				// History lists the newest first: Peter, Peter, then her own number.
				Assert.Matches(@"Status\s+- \[TX\d+\]\s+\[Peter\][^-]+- \[TX\d+\]\s+\[Peter\][^-]+- \[TX\d+\]\s+\[0712345678\][^-]+$", device.Screen());
			}
			finally
			{
				// Cleared even on failure, so later tests launch without these contacts.
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CONTACTS", null);
			}
		}
	}
}
