/*
 * Checks the landing after login and that hidden balances stay hidden across an app restart. Both
 * launches share one phone folder, so what the app stores there in the first launch is present in
 * the second. The folder is deleted afterwards. LogIn asserts the fingerprint offer and declines
 * it before each set of checks.
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// The landing after login: the accounts grouped by kind with their balances, hidden
	/// and shown again across a restart, and the transact, messages and explore tabs.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class LandingTests
	{
		private readonly GatewayFixture _fixture;

		public LandingTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void TheLandingGroupsTheAccountsKeepsTheirBalancesHiddenAndShowsTheOtherTabs()
		{
			// A unique folder under the temp path keeps this phone's stored data apart from other
			// tests.
			var phone = Path.Combine(Path.GetTempPath(), "LandingTests", Guid.NewGuid().ToString("N"));
			try
			{
				using (var device = _fixture.Launch(phone))
				{
					LogIn(device);
					var accounts = device.Screen();
					Assert.Contains("Hello, Amina", accounts);
					Assert.Matches(@"Current and savings\s+\[<image: hide>\]\s+- \[Current Account\]\s+\[\*+7890\]\s+\[Available Balance\]\s+\[Ksh\]\s+\[150,340\.50\]\s+- \[Savings Account\]", accounts);
					// The credit card row shows its available credit, 261,750.00.
					Assert.Matches(@"Credit cards\s+- \[Platinum Credit Card\]\s+\[\*+5678\][^-]+\[261,750\.00\]\s+Term deposits\s+- \[Fixed Deposit 12 Months\]", accounts);
					// No loan, so no loans heading.
					Assert.DoesNotContain("Loans", accounts);

					device.Tap("hide");
					// Hiding removes the balance from the screen, and the icon then reads show.
					Assert.DoesNotContain("150,340.50", device.Screen());
				}

				using (var device = _fixture.Launch(phone))
				{
					LogIn(device);
					var accounts = device.Screen();
					Assert.Contains("[<image: show>]", accounts);
					Assert.Contains("[Current Account]", accounts);
					// After the restart the balance is still hidden.
					Assert.DoesNotContain("150,340.50", accounts);
					device.Tap("show");
					// Showing the balances again reveals them, here the savings balance of
					// 480,000.00.
					Assert.Contains("[480,000.00]", device.Screen());
					device.Tap("Current Account");
					Assert.Contains("Account number", device.Screen());
					device.Back();
					// Opening the same account a second time, after going back, shows its page
					// again.
					device.Tap("Current Account");
					Assert.Contains("Account number", device.Screen());
					device.Back();
					device.Tap("Airtime");
					Assert.Contains("(BeneficiaryPage)", device.Screen());
					device.Back();

					device.Tap("Transact");
					Assert.Matches(@"\[Transfer\][^-]+- [^-]+\[Pay bills\]", device.Screen());

					device.Tap("Messages");
					var messages = device.Screen();
					Assert.Matches(@"- \[Kamau Hardware - Invoice 2041\]\s+\[09:45\]\s+\[KES 18,500\.00\]", messages);
					Assert.Contains("[Kenya Power - May electricity]", messages);

					device.Tap("Explore");
					device.Tap("explore_goals");
					Assert.Contains("<web: Save for what matters Open a savings goal", device.Screen());
					device.Tap("feedclose");
					// Closing the feed returns to the tabs with Explore still selected.
					Assert.Contains("tabs: [Accounts] [Transact] [Messages] [Explore]* [More]", device.Screen());
				}
			}
			finally
			{
				// The recursive delete removes whatever both launches stored.
				Directory.Delete(phone, true);
			}
		}

		/// <summary>
		/// Amina on a phone with a fingerprint sensor is offered biometric login first.
		/// </summary>
		private static void LogIn(AndroidDevice device)
		{
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			Assert.Contains("Would you like to log in with your fingerprint on this device?", device.Screen());
			device.Tap("No");
		}
	}
}
