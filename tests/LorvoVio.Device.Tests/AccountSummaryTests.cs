/*
 * Runs one end-to-end scenario on a launched device against the gateway shared by the
 * DeviceCollection, reading the screen as text after each step. In that text tappable items sit in
 * square brackets and list rows start with a dash, which the patterns match.
 */
using System.IO;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// A current account's summary from the account's card: its details, its
	/// transactions narrowed by a filter (an amount range the wrong way round is refused) and
	/// cleared again, a downloaded e-statement and the account's debit cards.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class AccountSummaryTests
	{
		/// <summary>
		/// Supplied by xUnit from the collection; each Launch gives a device session that the using
		/// block disposes.
		/// </summary>
		private readonly GatewayFixture _fixture;

		public AccountSummaryTests(GatewayFixture fixture)
		{
			_fixture = fixture;
		}

		[Fact]
		public void TheCurrentAccountsSummaryFiltersItsTransactionsDownloadsAStatementAndListsItsCards()
		{
			using (var device = _fixture.Launch())
			{
				device.Tap("Get started");
				device.Type("Username", "amina");
				device.Type("Password", "Amina#2024");
				device.Tap("Log in");
				device.Tap("No");
				device.Tap("Current Account");
				// [^A]+ skips the balance amounts, which the pattern leaves open, up to the next
				// label starting with A.
				Assert.Matches(@"Account number\s+2034567890\s+Branch\s+001\s+Current balance[^A]+Available balance[^A]+Amount on hold\s+Ksh2,000\.00", device.Screen());

				device.Tap("Transactions");
				var all = device.Screen();
				Assert.Matches(@"- \[Salary May\]\s+\[FT2512201001\]\s+\[Ksh\]\s+\[185,000\.00\]", all);
				Assert.Matches(@"- \[Supermarket\]\s+\[CD2512901003\]\s+\[Ksh\]\s+\[-\]\s+\[7,659\.50\]", all);
				// With no filter set, no Clear filters button is shown.
				Assert.DoesNotContain("[Clear filters]", all);

				device.Tap("Filter");
				device.Tap("Money out");
				device.Tap("Apply filter");
				var moneyOut = device.Screen();
				Assert.Contains("[Supermarket]", moneyOut);
				Assert.DoesNotContain("[Salary May]", moneyOut);

				device.Tap("Filter");
				device.Tap("All");
				device.Tap("Amount range");
				device.Type("From amount", "50000");
				// From 50000 to 10000 runs the wrong way, so applying it is refused with a
				// message.
				device.Type("To amount", "10000");
				device.Tap("Apply filter");
				Assert.Contains("[The maximum amount must be more than the minimum amount.]", device.Screen());
				// Only From amount is typed again; To amount keeps 10000.
				device.Type("From amount", "5000");
				device.Tap("Apply filter");
				var range = device.Screen();
				Assert.Matches(@"Minimum Ksh 5000\s+Maximum Ksh 10000", range);
				Assert.Contains("[Supermarket]", range);
				// Supermarket, at 7,659.50, lies inside 5000 to 10000, while Cash deposit and Rent
				// fall outside and are hidden.
				Assert.DoesNotContain("[Cash deposit]", range);
				Assert.DoesNotContain("[Rent]", range);

				device.Tap("Clear filters");
				Assert.Contains("[Salary May]", device.Screen());

				device.Tap("Statements");
				Assert.Matches(@"- \[April 2025\]\s+\[Download\]\s+- \[March 2025\]", device.Screen());
				device.Tap("April 2025");
				// Tapping a statement saves it under the device's data folder in opened; the name
				// joins the account number with the statement's year and month.
				var statement = File.ReadAllText(Path.Combine(device.DataFolder, "opened", "ES2034567890202504.pdf"));
				Assert.StartsWith("%PDF-", statement);
				// PDF string literals sit in parentheses, so the transaction line is matched as it
				// is stored in the file.
				Assert.Contains("(22/04/2025 Electricity BP2511201016 -3,250.00)", statement);

				device.Tap("Cards");
				// The card number is masked except for its first six and last four digits.
				Assert.Matches(@"- \[<image: mastercard_active>\]\s+\[Active\]\s+\[AMINA W ODHIAMBO\]\s+\[5399 83\*\* \*\*\*\* 4321\]", device.Screen());
			}
		}
	}
}
