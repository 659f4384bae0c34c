/*
 * Drives Amina's credit card through the app on a fresh gateway and checks both the screen text
 * and the gateway's own state. The card is fetched from the gateway before launch, and the app's
 * actions change that same object. This lets the test clear and re-set the limit offer directly
 * and read the new limit back at the end. The offer's second round depends on the card page
 * loading again after the offer is re-set.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina's credit card from the landing: its summary and cards, the unbilled
	/// transactions, a billed statement chosen by its date, and the limit-increase offer, declined
	/// once and, offered again, accepted within the offer after a one-time password. It runs on a
	/// gateway of its own, as it changes the card's limit.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class CreditCardTests
	{
		[Fact]
		public void TheCardShowsItsStatementsAndItsLimitIsRaisedWithinTheOffer()
		{
			using var fixture = new GatewayFixture();
			// Single throws unless Amina has exactly one account of type CCD.
			var card = fixture.Gateway.State.FindCustomer("amina").Accounts.Single(account => account.Type == "CCD");
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("Platinum Credit Card");
			var summary = device.Screen();
			// The balance and the available credit add up to the limit: 38,250 + 261,750 =
			// 300,000.
			Assert.Matches(@"Current balance\s+Ksh\s+38,250\.00\s+Available credit limit\s+Ksh\s+261,750\.00", summary);
			Assert.Matches(@"Credit limit\s+Ksh300,000\.00\s+Minimum amount due\s+Ksh1,912\.50\s+Amount overdue\s+Ksh0\.00\s+Payment due date\s+05/06/2025", summary);
			Assert.Contains("Current points balance\n11,250", summary);
			device.Tap("Cards");
			Assert.Matches(@"\[AMINA W ODHIAMBO\]\s+\[\*{4} \*{4} \*{4} 5678\][\s\S]+\[PETER ODHIAMBO\]\s+\[\*{4} \*{4} \*{4} 4321\]", device.Screen());
			device.Tap("Details");

			device.Tap("Unbilled transactions");
			Assert.Matches(@"- Naivas Supermarket\s+9 May\s+CC2512901017\s+-\s+KES\s+4,180\.00\s+- Restaurant", device.Screen());
			device.Back();
			device.Tap("Billed statement");
			Assert.Matches(@"\[28/04/2025\][^-]+- Carrefour Two Rivers[\s\S]+- Kenya Airways[\s\S]+- Payment received, thank you\s+3 Apr\s+CC2509301002\s+KES\s+20,000\.00", device.Screen());
			device.Tap("Statement date");
			device.Tap("28/03/2025");
			var march = device.Screen();
			Assert.Matches(@"\[28/03/2025\][^-]+- Total Energies[\s\S]+- Java House", march);
			Assert.DoesNotContain("Kenya Airways", march);
			device.Back();

			device.Tap("A higher credit limit is available");
			device.Tap("I am not interested");
			// Declining clears the offer in the gateway state, not only on screen.
			Assert.Null(card.LimitIncreaseOffer);
			Assert.DoesNotContain("A higher credit limit is available", device.Screen());

			// The bank offers again; the card reads it as its page appears.
			card.LimitIncreaseOffer = 400000m;
			// Opening another page and coming back is what makes the card page appear again.
			device.Tap("Unbilled transactions");
			device.Back();
			device.Tap("A higher credit limit is available");
			Assert.Contains("Your current credit limit is Ksh 300,000.00\nYou qualify for a credit limit of up to\nKsh 400,000.00", device.Screen());
			device.Tap("Continue");
			Assert.Contains("[Please enter the new credit limit.]", device.Screen());
			// 450,000 is above the offered 400,000 and is refused; 350,000 lies within the offer
			// and goes through.
			device.Type("New credit limit", "450000");
			device.Tap("Continue");
			Assert.Contains("[The new credit limit is above the maximum.]", device.Screen());
			device.Type("New credit limit", "350000");
			device.Tap("Continue");
			Assert.Matches(@"Current credit limit\s+Ksh300,000\.00\s+New credit limit\s+Ksh350,000\.00", device.Screen());
			Assert.Contains("[Confirm] (disabled)", device.Screen());
			device.Tap("I accept the terms and conditions");
			device.Tap("Confirm");
			// The gateway's output keeps every SMS it has sent, so the last six-digit code matched
			// belongs to this confirmation; Last throws if no code was sent.
			device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \S+: (\d{6})").Last().Groups[1].Value);
			Assert.Contains("Credit limit increased", device.Screen());
			device.Tap("Done");
			summary = device.Screen();
			// The limit rose by 50,000 and the balance did not change, so available credit becomes
			// 350,000 − 38,250 = 311,750.
			Assert.Matches(@"Available credit limit\s+Ksh\s+311,750\.00", summary);
			Assert.Contains("Credit limit\nKsh350,000.00", summary);
			Assert.DoesNotContain("A higher credit limit is available", summary);
			Assert.Equal(350000m, card.CreditLimit);
		}
	}
}
