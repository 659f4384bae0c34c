/*
 * Moves money between Amina's own accounts on a fresh gateway, checking each refused amount before
 * a valid one. Both accounts are fetched from gateway state before launch. The reference read from
 * the success screen finds the matching debit and credit and names the notice file. Finally the
 * new balances are checked on the refreshed accounts tab and in the account picker.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina moves money from her current to her savings account from the More tab's
	/// "Transfer between my accounts"; a missing, zero or too large amount is refused first. Its
	/// notice of payment opens from the success page.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class InterAccountTransferTests
	{
		[Fact]
		public void AminaTransfersToHerSavingsAfterTheAmountsThatAreRefused()
		{
			// A gateway of its own, so the balances the other tests read stay as seeded.
			using var fixture = new GatewayFixture();
			var accounts = fixture.Gateway.State.FindCustomer("amina").Accounts;
			var (current, savings) = (accounts.Single(account => account.Number == "2034567890"), accounts.Single(account => account.Number == "2034567891"));
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Transfer between my accounts");
			// Continue with nothing entered is refused even before any account is chosen.
			device.Tap("Continue");
			Assert.Contains("[Please enter an amount.]", device.Screen());

			device.Tap("From account");
			Assert.Matches(@"- \[Current Account\]\s+\[\*+7890\]\s+\[Available balance\]\s+\[Ksh\]\s+\[150,340\.50\]", device.Screen());
			device.Tap("Current Account");
			device.Tap("To account");
			// The destination list leaves out the account already chosen as the source.
			Assert.DoesNotContain("Current Account", device.Screen());
			device.Tap("Savings Account");
			device.Type("Amount", "0");
			device.Type("Reference", "Savings May");
			device.Tap("Continue");
			Assert.Contains("[The amount must be more than zero.]", device.Screen());

			device.Type("Amount", "200000");
			device.Tap("Continue");
			// 200,000 exceeds the 150,340.50 available and is refused; 1,000 then passes.
			Assert.Contains("The amount is more than the available balance of your Current Account (KES 150,340.50).", device.Screen());
			device.Tap("OK");
			device.Type("Amount", "1000");
			device.Tap("Continue");
			Assert.Matches(@"1,000\.00\s+To\s+Savings Account\s+\*+7891\s+From\s+Current Account\s+\*+7890\s+Reference\s+Savings May", device.Screen());
			device.Tap("Confirm");
			var success = device.Screen();
			Assert.Contains("KES 1,000.00 was transferred from your Current Account to your Savings Account.", success);
			var reference = Regex.Match(success, @"Reference number\s+(TX\d+)").Groups[1].Value;
			Assert.Equal((149340.50m, 480000m + 1000m), (current.AvailableBalance, savings.Balance));
			// Both legs carry the same reference: −1,000 in the current account and +1,000 in
			// savings.
			Assert.Equal((-1000m, 1000m), (current.Transactions.Single(item => item.Reference == reference).Amount, savings.Transactions.Single(item => item.Reference == reference).Amount));

			device.Tap("Download notice of payment");
			// The notice is written under the device's data folder, in its opened folder, as the
			// reference followed by .pdf.
			Assert.Contains($"(Reference {reference})", File.ReadAllText(Path.Combine(device.DataFolder, "opened", reference + ".pdf")));
			device.Tap("Done");
			device.Tap("Accounts");
			// Pull refreshes the accounts tab so it shows the balances after the transfer.
			device.Pull();
			Assert.Matches(@"\[149,340\.50\][^-]+- \[Savings Account\][^-]+\[481,000\.00\]", device.Screen());
			device.Tap("More");
			device.Tap("Transfer between my accounts");
			device.Tap("From account");
			// The account picker shows the same new balances, 149,340.50 and 481,000.00.
			Assert.Matches(@"\[149,340\.50\][^-]+- \[Savings Account\][^-]+\[481,000\.00\]", device.Screen());
		}
	}
}
