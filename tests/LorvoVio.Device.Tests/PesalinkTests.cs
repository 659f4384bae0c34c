/*
 * Runs one session as amina on a gateway of its own: registration, a send, the history, then
 * deregistration, with each step needing the earlier ones. Results are checked on screen, and the
 * send also against her current account as the gateway holds it.
 */
using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// From the More tab: amina registers her current account on PesaLink, sends 2,000
	/// to a mobile number verified in the directory (one that is not there refused, an empty
	/// amount asked for) at the bank she picks, which the history lists, then deregisters.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class PesalinkTests
	{
		[Fact]
		public void AminaRegistersSendsToAVerifiedNumberAndDeregisters()
		{
			// A gateway of its own, so the other tests find amina's balance as seeded.
			using var fixture = new GatewayFixture();
			// Looked up by number before launch and read again after the send.
			var current = fixture.Gateway.State.FindCustomer("amina").Accounts.Single(account => account.Number == "2034567890");
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("PesaLink registration");
			Assert.Contains("You are not registered for PesaLink.", device.Screen());
			device.Tap("Register");
			device.Tap("Register this account");
			// Registering with no account chosen is refused on the form.
			Assert.Contains("[Please choose an account.]", device.Screen());
			device.Tap("Account");
			device.Tap("Current Account");
			device.Tap("Register this account");
			// The confirmation masks the account to its last four digits and names the mobile
			// number that payments must be sent to.
			Assert.Contains("Your Current Account ******7890 now receives PesaLink payments sent to +254712345678.", device.Screen());
			device.Tap("Done");

			device.Tap("More");
			device.Tap("Send with PesaLink");
			device.Type("Mobile number", "0799 111 222");
			device.Tap("Verify number");
			// Verification looks the number up in the PesaLink directory, and an unlisted number
			// stops here.
			Assert.Contains("The mobile number 0799 111 222 is not registered on PesaLink.", device.Screen());
			device.Tap("OK");
			device.Type("Mobile number", "0722 333 444");
			device.Tap("Verify number");
			device.Tap("Bank");
			Assert.Matches(@"- \[Equity Bank\]\s+- \[Kenya Commercial Bank\]", device.Screen());
			device.Tap("Equity Bank");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Tap("Continue");
			// With the bank and account chosen, an empty amount is still asked for.
			Assert.Contains("[Please enter an amount.]", device.Screen());
			device.Type("Amount", "2000");
			device.Type("Reason for payment", "Rent share");
			device.Tap("Continue");
			// The confirmation names the holder the directory returned and states the 50 charge
			// before anything is sent.
			Assert.Matches(@"2,000\.00\s+To\s+Wanjiru Njoroge\s+0722 333 444\s+Equity Bank\s+From\s+Current Account[\s\S]+A PesaLink charge of KES 50\.00 applies", device.Screen());
			device.Tap("Confirm");
			Assert.Contains("KES 2,000.00 was sent with PesaLink to Wanjiru Njoroge at Equity Bank.", device.Screen());
			// The charge is taken with the amount: 150,340.50 less 2,000 and 50 gives 148,290.50.
			Assert.Equal(150340.50m - 2050m, current.AvailableBalance);
			device.Tap("Done");
			device.Tap("More");
			device.Tap("Transaction history");
			Assert.Matches(@"- \[TX\d+\]\s+\[Wanjiru Njoroge\]\s+\[<image: Successful>\]", device.Screen());

			// Up returns from the history to the More list, where the registration entry is tapped
			// again.
			device.Tap("Up");
			device.Tap("PesaLink registration");
			device.Tap("Deregister");
			Assert.Contains("This account will no longer receive the PesaLink payments sent to +254712345678", device.Screen());
			device.Tap("Deregister this account");
			Assert.Contains("Your Current Account ******7890 no longer receives PesaLink payments sent to +254712345678.", device.Screen());
			device.Tap("Done");
			device.Tap("More");
			device.Tap("PesaLink registration");
			// After deregistering, the page shows the unregistered state it started from.
			Assert.Contains("You are not registered for PesaLink.", device.Screen());
		}
	}
}
