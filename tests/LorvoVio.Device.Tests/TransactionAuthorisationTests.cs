/*
 * Drives the app on a device against the shared gateway fixture. The approver logs in and opens
 * the pending payments in Messages. One payment is approved after a wrong code is refused, and
 * another is declined. The test checks the screen text and the account balance in the gateway's
 * state.
 */
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// The approver's messages list the payments other users made; approving one (after
	/// a refused one-time password) pays it, declining another drops it, and both leave the list.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class TransactionAuthorisationTests
	{
		private readonly GatewayFixture _fixture;

		public TransactionAuthorisationTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void TheApproverApprovesOnePaymentAndDeclinesAnother()
		{
			var account = _fixture.Gateway.State.FindCustomer("david").Accounts.Single(item => item.Number == "2067890124");
			// The balance is captured before any action, so both later asserts measure the change
			// from this starting value.
			var balance = account.Balance;
			using var device = _fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "david");
			device.Type("Password", "David#2024");
			device.Tap("Log in");
			// The terms page appears only on some logins, so it is accepted only when its button
			// is on screen.
			if (device.Screen().Contains("[Accept and continue]"))
			{
				device.Tap("Accept and continue");
			}
			device.Tap("No");
			device.Tap("Messages");
			Assert.Contains("[Kisumu Water Company - Water May]", device.Screen());

			device.Tap("Lakeside Hardware Ltd - Roofing sheets");
			Assert.Contains("Lakeside Hardware Ltd - AU2513001012", device.Screen());
			device.Tap("Approve");
			device.Type("OTP", "000000");
			Assert.Contains("The one-time password you entered is incorrect. Please try again.", device.Screen());
			device.Tap("OK");
			// The valid code is the last six-digit number printed after "SMS to". Taking Last
			// skips codes from earlier SMS lines in the shared output.
			device.Type("OTP", Regex.Matches(_fixture.Gateway.Output.ToString(), @"SMS to \S+: (\d{6})").Last().Groups[1].Value);
			Assert.Contains("Payment approved", device.Screen());
			Assert.Equal(balance - 85000m, account.Balance);

			device.Tap("Done");
			device.Tap("Amina Wanjiru Odhiambo - Bookkeeping April");
			device.Tap("Decline");
			Assert.Contains("Payment declined", device.Screen());
			device.Tap("Done");
			var messages = device.Screen();
			Assert.DoesNotContain("Lakeside Hardware Ltd", messages);
			Assert.DoesNotContain("Amina Wanjiru Odhiambo", messages);
			Assert.Contains("[Kisumu Water Company - Water May]", messages);
			// Declining leaves the balance as it was after the approval, so only the approved
			// 85000 has been taken.
			Assert.Equal(balance - 85000m, account.Balance);
		}
	}
}
