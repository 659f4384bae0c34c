using System;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Logging in (with the bank's second factor), the landing, logging out with the
	/// session's summary, and the session ending at the gateway.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class LoginTests
	{
		private readonly GatewayFixture _fixture;

		public LoginTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void LoginWithTheSecurityQuestionOpensTheLandingAndLogoutShowsTheSessionsSummary()
		{
			using var device = _fixture.Launch();
			LogIn(device, "chloe", "Chloe#2024");
			Assert.Contains("What was the name of your first pet?", device.Screen());

			device.Type("Your answer", "Simba");
			device.Tap("Verify");
			Assert.Contains("tabs: [Accounts]* [Transact] [Messages] [Explore] [More]", device.Screen());
			device.Tap("No");
			device.Tap("More");
			Assert.Contains("Chloe Njeri Kamau", device.Screen());

			device.Tap("Log out");
			var summary = device.Screen();
			Assert.Contains("(LogoutSummaryPage)", summary);
			Assert.Matches(new Regex(@"Logged in:\s+\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\s+Logged out:\s+\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\s+Duration:\s+00:00:\d\d"), summary);
			Assert.Contains("- [Login]", summary);

			device.Tap("Close");
			Assert.Contains("(LoginPage)", device.Screen());
		}

		/// <summary>
		/// A refused password shows the gateway's message; an empty field shows its own and
		/// sends nothing.
		/// </summary>
		[Theory]
		[InlineData("amina", "Wrong#2024", "The username or password you entered is incorrect.", 1)]
		[InlineData("", "Amina#2024", "[This field is required.]", 0)]
		public void ARefusedOrIncompleteLoginStaysOnTheLoginPage(string username, string password, string message, int loginsSent)
		{
			using var device = _fixture.Launch();
			var sentBefore = LoginsSent();

			LogIn(device, username, password);

			var screen = device.Screen();
			Assert.Contains("(LoginPage)", screen);
			Assert.Contains(message, screen);
			Assert.Equal(loginsSent, LoginsSent() - sentBefore);
		}

		/// <summary>
		/// A session the gateway has ended: the app says so and returns to the login on a new
		/// session.
		/// </summary>
		[Fact]
		public void AnExpiredSessionIsToldAndReturnsToTheLogin()
		{
			using var device = _fixture.Launch();
			LogIn(device, "amina", "Amina#2024");
			device.Tap("No");
			device.Tap("More");

			_fixture.Gateway.SessionIdleTime = TimeSpan.Zero;
			try
			{
				device.Tap("Log out");
				Assert.Contains("Your session has expired. Please log in again.", device.Screen());
			}
			finally
			{
				_fixture.Gateway.SessionIdleTime = TimeSpan.FromSeconds(300);
			}

			device.Tap("OK");
			Assert.Contains("(LoginPage)", device.Screen());
			LogIn(device, "amina", "Amina#2024");
			Assert.Contains("tabs: [Accounts]*", device.Screen());
		}

		private static void LogIn(AndroidDevice device, string username, string password)
		{
			if (device.Screen().Contains("[Get started]"))
			{
				device.Tap("Get started");
			}
			if (username != "")
			{
				device.Type("Username", username);
			}
			device.Type("Password", password);
			device.Tap("Log in");
		}

		private int LoginsSent()
		{
			return Regex.Matches(_fixture.Gateway.Output.ToString(), "^OP0100 ", RegexOptions.Multiline).Count;
		}
	}
}
