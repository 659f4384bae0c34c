/*
 * Runs one session as amina on a gateway of its own through the savings-goal screens: creating a
 * goal, topping it up and closing a seeded goal. Each step is checked on screen and against her
 * accounts and goals in the gateway's state, which are looked up before launch. The closing step
 * also checks that the landing page's balances and total show every change.
 */
using System;
using System.Linq;
using Xunit;

namespace LorvoVio.Device.Tests
{
	/// <summary>
	/// Amina's savings goals from the More tab. She creates a goal (a target date in the
	/// past and a missing name are refused first), tops it up from her current account, sees its
	/// transaction, and closes another goal, whose savings return to her savings account and which is
	/// then listed under her closed goals.
	/// </summary>
	[Collection(DeviceCollection.Name)]
	public class PurposeAccountTests
	{
		[Fact]
		public void AminaCreatesTopsUpAndClosesGoals()
		{
			// A gateway of its own, so the balances the other tests read stay as seeded.
			using var fixture = new GatewayFixture();
			var amina = fixture.Gateway.State.FindCustomer("amina");
			// The current and savings accounts are found by number; each must be unique, as Single
			// throws otherwise.
			var (current, savings) = (amina.Accounts.Single(account => account.Number == "2034567890"), amina.Accounts.Single(account => account.Number == "2034567891"));
			using var device = fixture.Launch();
			device.Tap("Get started");
			device.Type("Username", "amina");
			device.Type("Password", "Amina#2024");
			device.Tap("Log in");
			device.Tap("No");
			device.Tap("More");
			device.Tap("Savings goals");
			// The seeded goals total 63,000 before anything is changed.
			Assert.Matches(@"Total saved\s+Ksh\s+63,000\.00\s+- \[<image: travel_vacation>\]\s+\[Holiday In Diani\]", device.Screen());

			device.Tap("Add a savings goal");
			device.Tap("Choose an image");
			device.Tap("Travel and vacation");
			device.Type("Goal amount", "50000");
			device.Tap("Target date");
			// A past date is refused as soon as it is typed, before Continue.
			device.Type("Target date", "2020-01-01");
			Assert.Contains("[Please choose a target date in the future.]", device.Screen());
			// Computed a year ahead of today, so the date stays in the future whenever the test
			// runs.
			device.Type("Target date", DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"));
			device.Tap("Debit from account");
			device.Tap("Current Account");
			device.Tap("Debit day");
			device.Tap("15");
			device.Tap("OK");
			// Continue stays disabled until the terms are accepted, and a missing name is caught
			// only once Continue is enabled and tapped.
			Assert.Contains("[Continue] (disabled)", device.Screen());
			device.Tap("I accept");
			device.Tap("Continue");
			Assert.Contains("[Please give your goal a name.]", device.Screen());
			device.Type("Goal name", "Trip to Lamu");
			device.Tap("Continue");
			// Her identity details are shown for her to confirm before the summary.
			Assert.Contains("Identification number\n27845120\nPhysical address\n14 Mandera Road, Kileleshwa, Nairobi", device.Screen());
			device.Tap("Correct");
			Assert.Matches(@"Goal name\s+Trip to Lamu\s+Goal amount\s+KES 50,000\.00[\s\S]+Frequency\s+Monthly\s+Debit day\s+15 of every month", device.Screen());
			device.Tap("Create my goal");
			Assert.Contains("Your savings goal has been created.", device.Screen());
			var goal = amina.Goals.Single(item => item.Name == "Trip to Lamu");
			// The monthly frequency and the chosen day, category and account are stored on the
			// goal as the gateway's codes, with the account held as its number.
			Assert.Equal(("MF", 15, 4, "2034567890"), (goal.Frequency, goal.DebitDay, goal.Category, goal.Account));

			device.Tap("Done");
			device.Tap("More");
			device.Tap("Savings goals");
			// The list shows the name in title case, so it is tapped as Trip To Lamu.
			device.Tap("Trip To Lamu");
			device.Tap("Add money");
			device.Tap("From account");
			device.Tap("Current Account");
			device.Type("Amount", "3000");
			device.Tap("Add money");
			Assert.Contains("You added KES 3,000.00 to your goal.", device.Screen());
			// 150,340.50 less 3,000 leaves 147,340.50, and the goal holds the 3,000.
			Assert.Equal((147340.50m, 3000m), (current.AvailableBalance, goal.Balance));
			device.Tap("Done");
			device.Tap("More");
			device.Tap("Savings goals");
			device.Tap("Trip To Lamu");
			Assert.Matches(@"Ksh\s+3,000\.00\s+Save Ksh50,000\.00[\s\S]+History\s+Transaction\s+TX\d+\s+\S+\s+Current Account 2034567890\s+KES\s+3000\.00", device.Screen());

			device.Back();
			// Found before closing, so its balance and status can be read afterwards.
			var laptop = amina.Goals.Single(item => item.Name == "New laptop");
			device.Tap("New Laptop");
			device.Tap("Close goal");
			device.Tap("Close this goal");
			Assert.Contains("Your savings have been paid into your account.", device.Screen());
			// Closing moves the goal's savings into the savings account: 480,000 plus 45,000 gives
			// 525,000.
			Assert.Equal((480000m + 45000m, 0m, "CLOSED"), (savings.Balance, laptop.Balance, laptop.Status));
			device.Tap("Done");
			// Pull refreshes the landing page so that it shows the balances after both changes.
			device.Pull();
			var landing = device.Screen();
			Assert.Matches(@"\[Current Account\]\s+\[\*+7890\]\s+\[Available Balance\]\s+\[Ksh\]\s+\[147,340\.50\]\s+- \[Savings Account\]\s+\[\*+7891\]\s+\[Available Balance\]\s+\[Ksh\]\s+\[525,000\.00\]", landing);
			// 63,000, less the 45,000 paid out, plus the 3,000 added, gives 21,000.
			Assert.Matches(@"\[Savings goals\]\s+\[Total saved\]\s+\[Ksh\]\s+\[21,000\.00\]", landing);
			device.Tap("More");
			device.Tap("Savings goals");
			// A closed goal leaves the main list and appears only under Closed goals.
			Assert.DoesNotContain("New Laptop", device.Screen());
			device.Tap("Closed goals");
			Assert.Matches(@"\[New Laptop\]\s+\[<image: status_closure>\]\s+\[Closed\]", device.Screen());
			device.Tap("New Laptop");
			Assert.Contains("This goal is closed.", device.Screen());
		}
	}
}
