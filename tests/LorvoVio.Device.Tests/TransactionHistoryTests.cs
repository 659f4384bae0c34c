using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Issue 20: a payment the approver pays joins the seeded history; a transaction type and a
	/// recipient narrow the list, closing the selector keeps the filter, and a payment opens its
	/// details.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class TransactionHistoryTests
	{
		[Fact]
		public void TheHistoryListsAPaymentOfTheRunFiltersItAndShowsItsDetails()
		{
			// A gateway of its own, as the payment leaves the approvals another test makes.
			using var fixture = new GatewayFixture();
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "david");
			device.Type("Password", "David#2024");
			device.Tap("Log in");
			device.Tap("Accept and continue");
			device.Tap("No");
			device.Tap("Messages");
			device.Tap("Lakeside Hardware Ltd - Roofing sheets");
			device.Tap("Approve");
			device.Type("OTP", Regex.Matches(fixture.Gateway.Output.ToString(), @"SMS to \S+: (\d{6})").Last().Groups[1].Value);
			device.Tap("Done");

			device.Tap("More");
			device.Tap("Transaction history");
			var history = device.Screen();
			// Newest first: the payment just made, the two still waiting, the seeded one.
			Assert.Matches(@"Status\s+- \[AU2513001012\]\s+\[Lakeside Hardware Ltd\]\s+\[<image: Successful>\][^-]+- \[AU2513201014\]\s+\[Kisumu Water Company\]\s+\[<image: Pending>\][^-]+- \[AU2513101013\][^-]+- \[FT2512801011\]", history);

			device.Tap("Transaction type");
			device.Tap("Bill payment");
			history = device.Screen();
			Assert.Contains("[AU2513201014]", history);
			Assert.DoesNotContain("[AU2513001012]", history);

			device.Tap("Transaction type");
			device.Tap("Airtime");
			Assert.DoesNotContain("- [", device.Screen());

			device.Tap("Transaction type");
			device.Tap("All transactions");
			device.Tap("Recipient");
			device.Tap("Lakeside Hardware Ltd");
			device.Tap("Recipient");
			device.Tap("Close");
			history = device.Screen();
			Assert.Contains("[Lakeside Hardware Ltd]\n[→]\n[Recipient]", history);
			Assert.Matches(@"Status\s+- \[AU2513001012\][^-]+- \[FT2512801011\][^-]+$", history);

			device.Tap("AU2513001012");
			Assert.Matches(@"To account\s+<image: cardplaceholderimage>\s+Lakeside Hardware Ltd 0114455667\s+From account\s+\*+0124\s+Amount\s+Ksh85,000\.00\s+Date\s+\S+ \S+\s+Reference number\s+AU2513001012\s+Created by\s+Grace Achieng\s+Status\s+Success", device.Screen());
		}
	}
}
