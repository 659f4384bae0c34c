/*
 * Takes Amina's debit cards through freeze, limits, PIN reset and replacement on the collection's
 * shared gateway. Whatever it changes stays in that gateway for the collection's later tests. The
 * cards list is taken from gateway state before launch and read again afterwards to check the new
 * PIN and the added card. Every other change is checked on screen.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// The debit cards of the post-login menu. Amina freezes a card and unfreezes it,
	/// raises a POS limit (not above its maximum), resets a PIN (typed twice alike, with the SMS
	/// code) and stops a card for a replacement, which the list then shows beside it.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class DebitCardTests
	{
		private readonly GatewayFixture _fixture;

		public DebitCardTests(GatewayFixture fixture)
		{
			// The fixture comes from the collection, so each test class in it works against one
			// gateway.
			_fixture = fixture;
		}

		[Fact]
		public void AminaFreezesUnfreezesLimitsResetsThePinOfAndReplacesHerCards()
		{
			var cards = _fixture.Gateway.State.FindCustomer("amina").DebitCards;
			using var device = _fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Debit cards");
			var list = device.Screen();
			Assert.Contains("[4123 45** **** 6789]", list);
			Assert.Contains("[5399 83** **** 4321]", list);
			Assert.Contains("[<image: mastercard_active>]", list);

			device.Tap("4123 45** **** 6789");
			device.Tap("Freeze card");
			device.Tap("Reason");
			device.Tap("I don't want it used for now");
			device.Tap("Freeze card");
			Assert.Contains("Your card ending 6789 is frozen.", device.Screen());
			device.Tap("Done");
			Assert.Contains("[Frozen]", device.Screen());
			device.Tap("4123 45** **** 6789");
			device.Tap("Activate card");
			device.Tap("Activate card");
			device.Tap("Done");
			Assert.DoesNotContain("[Frozen]", device.Screen());

			device.Tap("5399 83** **** 4321");
			device.Tap("Manage card limits");
			device.Type("Daily maximum", "600000");
			device.Tap("Update limits");
			// 600,000 is outside the stated range of 0 to 500,000, so the update is refused;
			// 250,000 is then accepted.
			Assert.Contains("[Please enter a value between 0 and 500,000.]", device.Screen());
			device.Type("Daily maximum", "250000");
			device.Tap("Update limits");
			device.Tap("Done");
			device.Tap("5399 83** **** 4321");
			device.Tap("Manage card limits");
			// Reopening the limits page shows the stored value, which shows the update was kept
			// and not only displayed.
			Assert.Contains("Daily maximum: [250000]", device.Screen());
			device.Tap("Up");

			device.Tap("Reset PIN");
			device.Type("Card number", "5399830000004321");
			device.Type("Enter a new four-digit PIN", "1234");
			// The confirmation differs from the PIN (1243 against 1234), so the reset is refused
			// with the mismatch message.
			device.Type("Confirm the new PIN", "1243");
			device.Tap("Reset PIN");
			Assert.Contains("The two PINs do not match.", device.Screen());
			device.Tap("Up");
			device.Tap("Reset PIN");
			device.Type("Card number", "5399830000004321");
			device.Type("Enter a new four-digit PIN", "1234");
			device.Type("Confirm the new PIN", "1234");
			device.Tap("Reset PIN");
			device.Type("OTP", Regex.Matches(_fixture.Gateway.Output.ToString(), @"SMS to \S+: (\d{6})").Last().Groups[1].Value);
			Assert.Contains("Your PIN is changed", device.Screen());
			// The typed card number ends in 4321 and is stored as DC1002, whose PIN now holds the
			// new value.
			Assert.Equal("1234", cards.Single(card => card.Id == "DC1002").Pin);
			device.Tap("Done");

			device.Tap("4123 45** **** 6789");
			device.Tap("Stop and replace card");
			device.Tap("Reason");
			device.Tap("My card is damaged");
			device.Tap("Branch code");
			device.Tap("Westlands (002)");
			device.Tap("Stop and replace card");
			device.Tap("Done");
			var replaced = device.Screen();
			Assert.Contains("[Stopped]", replaced);
			Assert.Contains("[To collect at Westlands]", replaced);
			// The replacement is added to the same list beside the stopped card, and the test
			// expects the list to hold three cards.
			Assert.Equal(3, cards.Count);
		}
	}
}
