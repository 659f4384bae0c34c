/*
 * Drives the app as a user would, tapping and typing by visible labels and asserting on the text
 * dump of the current screen. It also reads the gateway's in-memory state and files in the phone's
 * data folder to confirm that each action landed. The first test runs one long session as kamau
 * through the merchant screens in order, so each step relies on the navigation left by the one
 * before. The second registers amina as a merchant, reading its one-time password from the
 * gateway's captured output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// The merchant kamau manages his business from the merchant's tabs (QR code,
	/// profile, cashiers, notification numbers, payments received) and logs out; amina, a retail
	/// customer, registers as a merchant.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class MerchantManagementTests
	{
		/// <summary>
		/// Shared by every test in the Device collection, so changes made through it, such as the
		/// cashier created and the password reset below, stay in the gateway for later tests in the
		/// collection.
		/// </summary>
		private readonly GatewayFixture _fixture;

		public MerchantManagementTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void TheMerchantManagesItsCashiersAndNotificationNumbersAndSeesItsPayments()
		{
			var merchant = _fixture.Gateway.State.FindCustomer("kamau").Merchant;
			// Name=number pairs separated by semicolons, which the contact picker offers below;
			// the second pair's number is used to hit the mobile-number check.
			Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CONTACTS", "Peter Otieno=+254733444555;Front desk=0202000000");
			try
			{
				using var device = _fixture.Launch();
				device.Tap("Get started");
				device.Type("Username", "kamau");
				device.Type("Password", "Kamau#2024");
				device.Tap("Log in");
				Assert.Contains("tabs: [Home]* [More] [Settings]", device.Screen());
				device.Tap("More");
				device.Tap("Merchant services");
				device.Tap("Show my QR code");
				Assert.Matches(@"Scan to pay\s+Kamau Fresh Grocers\s+<image: StreamImageSource>", device.Screen());
				device.Tap("Share");
				// The share is checked by there being exactly one file in the shared folder, named
				// after the trading name, an underscore and fourteen digits.
				Assert.Matches(@"^Kamau Fresh Grocers_\d{14}\.png$", Path.GetFileName(Assert.Single(Directory.GetFiles(Path.Combine(device.DataFolder, "shared")))));
				device.Tap("Save");
				Assert.Contains("Your QR code was saved to your phone.", device.Screen());
				// Save writes its own copy into Pictures, separate from the shared file.
				Assert.Single(Directory.GetFiles(Path.Combine(device.DataFolder, "Pictures"), "Kamau Fresh Grocers_*.png"));
				device.Tap("OK");
				device.Tap("OK");
				device.Tap("Merchant profile");
				Assert.Matches(@"Payments go into\s+Business Current Account \*+1235", device.Screen());
				device.Back();

				device.Tap("Cashiers");
				device.Tap("Create a new cashier profile");
				// A two-letter username is enough to trigger the six-character minimum before the
				// real details are entered.
				device.Type("Username", "ab");
				device.Tap("Create cashier");
				Assert.Contains("[Must be at least 6 characters]", device.Screen());
				device.Type("Username", "akinyi01");
				device.Type("Password", "Akinyi#2025");
				device.Type("Confirm password", "Akinyi#2025");
				device.Tap("Create cashier");
				Assert.Contains("akinyi01 can now take payments for Kamau Fresh Grocers.", device.Screen());
				device.Tap("OK");
				// Cashiers are split into active and inactive groups with one-based positions, and
				// the new cashier follows wanjiku.
				Assert.Matches(@"Active cashiers\s+- \[1\]\s+\[wanjiku\]\s+- \[2\]\s+\[akinyi01\]\s+Inactive cashiers\s+- \[1\]\s+\[otieno\]", device.Screen());
				device.Tap("wanjiku");
				device.Tap("Reset password");
				device.Type("New password", "Wanjiku#2025");
				device.Type("Confirm new password", "Wanjiku#2025");
				device.Tap("Reset password");
				Assert.Contains("wanjiku can log in with the new password.", device.Screen());
				// Confirms that the reset reached the gateway, not only that the success message
				// was shown.
				Assert.Equal("Wanjiku#2025", _fixture.Gateway.State.FindCustomer("wanjiku").Password);
				device.Tap("OK");
				device.Back();

				device.Tap("Payment notifications");
				device.Tap("Add another number");
				device.Type("Name", "Front desk");
				device.Tap("contact");
				// This contact fills in a number that the form rejects as not a Kenyan mobile
				// number, so the next pick replaces it.
				device.Tap("Front desk 0202000000");
				device.Tap("Add number");
				Assert.Contains("[Enter a Kenyan mobile number, such as +254712345678.]", device.Screen());
				device.Tap("contact");
				device.Tap("Peter Otieno +254733444555");
				device.Tap("Add number");
				// The listing pairs the typed name Front desk with Peter Otieno's number, switched
				// on.
				Assert.Matches(@"- Front desk\s+\+254733444555: \(on\)", device.Screen());
				// Read from the gateway's merchant record after the add in the app.
				Assert.Equal(3, merchant.NotificationNumbers.Count);
				device.Back();

				device.Tap("Payments received");
				// Payments are listed newest first; the [^-]+ spans the rest of the first entry up
				// to the next list dash.
				Assert.Matches(@"- \[QR2513001023\]\s+\[Chloe Njeri Kamau KES 760\.00\][^-]+- \[QR2512901022\]", device.Screen());
				device.Tap("QR2512901022");
				Assert.Matches(@"Brian Kiprotich Mutai\s+QR payment[^$]+Ksh3,480\.00", device.Screen());
				device.Back();
				// Three Backs unwind from the payment detail to where the Home tab can be tapped.
				device.Back();
				device.Back();
				device.Tap("Home");
				device.Tap("Show QR code");
				device.Tap("Download");
				device.Tap("OK");
				// Download from the home tab's QR screen is checked only in that the saved message
				// is not on screen after OK.
				Assert.DoesNotContain("Your QR code was saved to your phone.", device.Screen());
				device.Tap("Log out");
				Assert.Contains("You have logged out. Your session:", device.Screen());
			}
			finally
			{
				// Cleared in finally, so later launches in the same process do not get these
				// contacts even if an assertion fails.
				Environment.SetEnvironmentVariable("LORVOVIO_DEVICE_CONTACTS", null);
			}
		}

		[Fact]
		public void ARetailCustomerRegistersAsAMerchantAfterAOneTimePassword()
		{
			using var device = _fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Merchant services");
			device.Tap("Let's get started");
			device.Type("My trading name", "Amina Crafts");
			device.Tap("Receive payments into");
			device.Tap("Current Account");
			device.Tap("Category");
			device.Tap("Eating places and restaurants");
			device.Type("City", "Nairobi");
			device.Tap("terms and conditions");
			Assert.Contains("<web: Merchant terms Payments made to your QR code", device.Screen());
			device.Back();
			device.Tap("I accept the");
			device.Tap("Generate my QR code");
			// Takes the last six-digit code among the SMS lines the gateway logged, so codes sent
			// earlier through the shared gateway are passed over.
			device.Type("OTP", Regex.Matches(_fixture.Gateway.Output.ToString(), @"SMS to \S+: (\d{6})").Last().Groups[1].Value);
			Assert.Matches(@"Scan to pay\s+Amina Crafts", device.Screen());
			device.Tap("OK");
			Assert.Matches(@"Amina Crafts\s+\[Show my QR code\]", device.Screen());
			// The merchant is tied to the current account chosen under Receive payments into.
			Assert.Equal("2034567890", _fixture.Gateway.State.FindCustomer("amina").Merchant.AccountNumber);
		}
	}
}
