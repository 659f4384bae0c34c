using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// A transfer between amina's accounts joins her history; a transaction type and a
	/// recipient narrow the list (to nothing for airtime), closing the selector keeps the filter,
	/// and the transfer opens its details.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class TransactionHistoryTests
	{
		[Fact]
		public void TheHistoryListsTheTransferOfTheRunFiltersItAndShowsItsDetails()
		{
			// A gateway of its own, as the transfer changes the balances other tests read.
			using var fixture = new GatewayFixture();
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Transfer between my accounts");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Tap("To account");
			device.Tap("Savings Account");
			device.Type("Amount", "1000");
			device.Type("Reference", "Savings May");
			device.Tap("Continue");
			device.Tap("Confirm");
			device.Tap("Done");
			var reference = fixture.Gateway.State.FindCustomer("amina").Accounts[1].Transactions.Last().Reference;

			device.Tap("More");
			device.Tap("Transaction history");
			// Newest first: the transfer, the two payments waiting for approval, the seeded ones.
			Assert.Matches($@"Status\s+- \[{reference}\]\s+\[Savings Account\]\s+\[<image: Successful>\][^-]+- \[AU2513201022\]\s+\[Kenya Power\]\s+\[<image: Pending>\][^-]+- \[AU2513101021\][^-]+- \[CD2512901003\][^-]+- \[CC2512901017\][^-]+- \[CC2512601005\][^-]+- \[FT2512501002\]", device.Screen());

			device.Tap("Transaction type");
			device.Tap("Transfer between my accounts");
			Assert.Matches($@"Status\s+- \[{reference}\][^-]+$", device.Screen());

			device.Tap("Transaction type");
			device.Tap("All transactions");
			device.Tap("Recipient");
			device.Tap("Kenya Power");
			device.Tap("Recipient");
			device.Tap("Close");
			var history = device.Screen();
			Assert.Contains("[Kenya Power]\n[→]\n[Recipient]", history);
			Assert.Matches(@"Status\s+- \[AU2513201022\][^-]+$", history);

			device.Tap("Transaction type");
			device.Tap("Airtime");
			Assert.EndsWith("Status", device.Screen().TrimEnd());

			device.Tap("Transaction type");
			device.Tap("All transactions");
			device.Tap("Recipient");
			device.Tap("All recipients");
			device.Tap("Savings Account");
			Assert.Matches($@"To account\s+<image: cardplaceholderimage>\s+Savings Account 2034567891\s+From account\s+\*+7890\s+Amount\s+Ksh1,000\.00\s+Date\s+\S+ \S+\s+Reference number\s+{reference}\s+Status\s+Success", device.Screen());
		}
	}
}
