using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// From the More tab: amina changes her e-mail address (an invalid one refused, the
	/// new one confirmed with a one-time password), has her codes sent by e-mail, which holds after
	/// logging in again, and lowers her daily limit for transfers between her accounts (a limit
	/// above the bank's maximum refused), which then refuses a larger transfer.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class SettingsTests
	{
		[Fact]
		public void AminaChangesHerEmailHerOneTimePasswordsAndHerDailyTransferLimit()
		{
			// A gateway of its own, so the other tests find amina's details and limits as seeded.
			using var fixture = new GatewayFixture();
			var amina = fixture.Gateway.State.FindCustomer("amina");
			using var device = fixture.Launch();
			LogIn(device);
			device.Tap("More");
			device.Tap("Contact details");
			Assert.Matches(@"E-mail address\s+a\*+@example\.co\.ke\s+\[Add a new e-mail address\]\s+Mobile number\s+\*+5678", device.Screen());
			device.Tap("Add a new e-mail address");
			device.Type("E-mail address", "amina@example");
			device.Tap("Update");
			Assert.Contains("[Please enter a valid e-mail address.]", device.Screen());
			device.Type("E-mail address", "amina.w@example.com");
			device.Tap("Update");
			device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \+254712345678: (\d{6})").Last().Groups[1].Value);
			Assert.Contains("Your e-mail address is now amina.w@example.com.", device.Screen());
			device.Tap("Done");
			Assert.Contains("a******@example.com", device.Screen());

			device.Tap("Up");
			device.Tap("One-time password settings");
			Assert.Matches(@"\(o\) SMS\s+SMS\s+To \*+5678\s+\( \) E-mail\s+E-mail\s+To a\*+@example\.com\s+\[Update\] \(disabled\)", device.Screen());
			device.Tap("E-mail");
			device.Tap("Update");
			device.Tap("Done");
			device.Tap("More");
			device.Tap("Log out");
			device.Tap("Close");
			LogIn(device);
			device.Tap("More");
			device.Tap("One-time password settings");
			Assert.Matches(@"\( \) SMS.+\(o\) E-mail", device.Screen().Replace("\n", " "));
			Assert.True(amina.OtpByEmail);

			device.Tap("Up");
			device.Tap("Transaction limits");
			device.Type("Amount#1", "2000000");
			device.Tap("Update limits");
			Assert.Contains("[Please enter an amount between 1,000 and 1,000,000]", device.Screen());
			device.Type("Amount#1", "5000");
			device.Type("Amount#2", "5000");
			device.Tap("Update limits");
			Assert.Contains("Transfers between my accounts: KES 5,000.00 a day, KES 5,000.00 a transaction.", device.Screen());
			device.Tap("Done");
			device.Tap("More");
			device.Tap("Transfer between my accounts");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Tap("To account");
			device.Tap("Savings Account");
			device.Type("Amount", "6000");
			device.Type("Reference", "Rent");
			device.Tap("Continue");
			Assert.Contains("The amount is more than what is left today (KES 5,000.00) of your daily limit of KES 5,000.00 for transfers between my accounts.", device.Screen());
		}

		private static void LogIn(AndroidHost.AndroidDevice device)
		{
			if (device.Screen().Contains("Get started"))
			{
				device.Tap("Get started");
			}
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
		}
	}
}
