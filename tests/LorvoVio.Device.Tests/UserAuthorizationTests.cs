/*
 * Walks the password-reset flow on the device: identity details, a wrong account number that is
 * refused, then the right one. The SMS code is read from the gateway's printed output, and a
 * mismatched new password is entered before a matching one. A final login shows the old password
 * fails and the new one reaches the one-time password page.
 */
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// A forgotten password is reset from the login page, through the holder's details,
	/// the account and the one-time password sent by SMS.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class UserAuthorizationTests
	{
		private readonly GatewayFixture _fixture;

		public UserAuthorizationTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void AResetPasswordReplacesTheOldOneAfterTheDetailsAndTheSmsCodeAreChecked()
		{
			using var device = _fixture.Launch();
			// The reset changes the gateway state the collection shares, so the old password is
			// put back in finally even when an assertion fails.
			try
			{
				device.Tap("Get started");
				device.Tap("password");
				device.Tap("ID type");
				device.Tap("National ID Card");
				device.Type("National ID Card", "30112233");
				device.Type("Date of birth", "1988-11-03");
				device.Tap("Continue");
				device.Tap("Verify with");
				device.Tap("Account number/Combi number");
				device.Type("Account number", "2045678999");
				device.Tap("Continue");
				Assert.Contains("The details you entered do not match our records.", device.Screen());

				device.Tap("OK");
				device.Type("Account number", "2045678902");
				device.Tap("Continue");
				// Only the last four digits of the phone number are shown, while the regex below
				// matches the full number in the gateway output to pick this holder's code.
				Assert.Contains("sent by SMS to *********0111", device.Screen());
				device.Type("OTP", Regex.Matches(_fixture.Gateway.Output.ToString(), @"SMS to \+254722000111: (\d{6})").Last().Groups[1].Value);

				device.Type("Password", "Brian#2025");
				device.Type("Confirm password", "Brian#2026");
				device.Tap("Continue");
				Assert.Contains("[Password does not match above]", device.Screen());
				device.Type("Confirm password", "Brian#2025");
				device.Tap("Continue");
				Assert.Contains("Password Reset Successful!", device.Screen());

				device.Tap("Go to login");
				device.Type("Username", "brian");
				device.Type("Password", "Brian#2024");
				device.Tap("Log in");
				Assert.Contains("The username or password you entered is incorrect.", device.Screen());
				device.Tap("OK");
				device.Type("Password", "Brian#2025");
				device.Tap("Log in");
				// Reaching the one-time password page, rather than an error, is the sign that the
				// new password was accepted.
				Assert.Contains("(OneTimePasswordPage)", device.Screen());
			}
			finally
			{
				_fixture.Gateway.State.FindCustomer("brian").Password = "Brian#2024";
			}
		}
	}
}
