/*
 * Runs one session as amina on a gateway of its own. She pays her own card, then another
 * customer's, and each payment is checked both on screen and in the account records read from the
 * gateway before launch. The three parts run in order within the session, and the final saved-card
 * list depends on the second part.
 */
using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina pays her own credit card from the More tab's "Pay a credit card" (the
	/// missing fields, then an amount above her balance refused first), then a new card of the
	/// bank, which she saves after a number that is no card of the bank is refused; the saved card
	/// is listed next time.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class PayCreditCardTests
	{
		[Fact]
		public void AminaPaysHerCardAndSavesANewCardOfTheBank()
		{
			// A gateway of its own, so the balances the other tests read stay as seeded.
			using var fixture = new GatewayFixture();
			var amina = fixture.Gateway.State.FindCustomer("amina");
			// Her current account is found by its number and her card by its type code; each must
			// be unique among her accounts, as Single throws otherwise.
			var (current, card) = (amina.Accounts.Single(account => account.Number == "2034567890"), amina.Accounts.Single(account => account.Type == "CCD"));
			var brianCard = fixture.Gateway.State.FindCustomer("brian").Accounts.Single(account => account.Type == "CCD");
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Pay a credit card");
			device.Tap("Platinum Credit Card");
			device.Tap("Continue");
			// Tapping Continue with nothing chosen shows both field errors at once.
			Assert.Matches(@"\[Please choose the account to pay from\.\][\s\S]+\[Please choose how much to pay\.\]", device.Screen());

			device.Tap("How much to pay");
			Assert.Matches(@"- \[Minimum amount due\]\s+\[Ksh1,912\.50\]\s+- \[Outstanding statement balance\]\s+\[Ksh27,820\.00\]\s+- \[Full balance\]\s+\[Ksh38,250\.00\]\s+- \[Other amount\]", device.Screen());
			device.Tap("Minimum amount due");
			// Picking a preset fills the amount field with the plain figure, without separators or
			// currency.
			Assert.Contains("Amount: [1912.50]", device.Screen());
			device.Tap("How much to pay");
			device.Tap("Other amount");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Type("Amount", "200000");
			device.Tap("Continue");
			// 200,000 is above the available 150,340.50, so it is refused before the confirmation
			// screen.
			Assert.Contains("The amount is more than the available balance of your Current Account (KES 150,340.50).", device.Screen());
			device.Tap("OK");
			device.Type("Amount", "5000");
			device.Tap("Continue");
			Assert.Matches(@"5,000\.00\s+To\s+Platinum Credit Card\s+From\s+Current Account", device.Screen());
			device.Tap("Pay");
			Assert.Contains("KES 5,000.00 was paid to Platinum Credit Card.", device.Screen());
			// 5,000 taken off the full balance of 38,250 leaves 33,250 and clears the 1,912.50
			// minimum due; the current account drops from 150,340.50 to 145,340.50.
			Assert.Equal((33250m, 0m, 145340.50m), (card.Balance, card.MinimumDue, current.AvailableBalance));
			var debit = current.Transactions.Last();
			Assert.Equal(("CCP", "Platinum Credit Card", -5000m), (debit.Type, debit.Beneficiary, debit.Amount));
			// The card's posting shares the debit's reference, so both sides of one payment can be
			// paired, with the card side positive.
			Assert.Equal(5000m, card.Transactions.Single(posting => posting.Reference == debit.Reference).Amount);

			device.Tap("Done");
			device.Tap("More");
			device.Tap("Pay a credit card");
			device.Tap("Pay a new card");
			device.Type("Name on the card", "Brian Mutai");
			device.Tap("Continue");
			Assert.Contains("[Please enter the card number.]", device.Screen());
			// Saving is ticked here, but the number is checked against the bank's cards only after
			// the amount is given and Continue is tapped.
			device.Type("Card number", "5310000045670000");
			device.Tap("Save this recipient");
			device.Tap("Continue");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Type("Amount", "3000");
			device.Tap("Continue");
			Assert.Contains("5310000045670000 is not a credit card of Obsato Bank Kenya. Please check the card number.", device.Screen());
			device.Tap("OK");
			// Back returns from the error to the card form with the name kept, so only the number
			// is typed again.
			device.Back();
			// Spaces in the number are accepted and shown again on the confirmation.
			device.Type("Card number", "5310 0000 4567 8901");
			device.Tap("Continue");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Type("Amount", "3000");
			device.Tap("Continue");
			Assert.Matches(@"To\s+Brian Mutai\s+5310 0000 4567 8901", device.Screen());
			device.Tap("Pay");
			Assert.Contains("KES 3,000.00 was paid to Brian Mutai.", device.Screen());
			// The current account's drop follows from before: 145,340.50 less 3,000 gives
			// 142,340.50.
			Assert.Equal((49400m, 142340.50m), (brianCard.Balance, current.AvailableBalance));

			device.Tap("Done");
			device.Tap("More");
			device.Tap("Pay a credit card");
			// Saved cards are grouped under initial letters, so the newly saved card sits under B,
			// before her own card under P.
			Assert.Matches(@"B\s+- \[<image: card>\]\s+\[Brian Mutai\]\s+P\s+- \[<image: card>\]\s+\[Platinum Credit Card\]", device.Screen());
			device.Tap("Brian Mutai");
			// The detail masks all but the last four digits.
			Assert.Contains("Brian Mutai - ************8901", device.Screen());
		}
	}
}
