using System;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.PurposeAccount;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// A goal whose first contribution is due today is paid it at once; a top-up above the
	/// account's balance is refused, and a goal paid out elsewhere than its account waits pending
	/// closure and takes no more money.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class PurposeAccountTests
	{
		[Fact]
		public async Task AGoalIsPaidItsContributionDueTodayAndPaidOutElsewhereWaitsPendingClosure()
		{
			await ModelFixture.LoginAsync("chloe", "Chloe#2024");
			await StateModel.Authentication.VerifySecurityAnswerAsync("Simba");
			var account = (await StateModel.AccountHolder.ListPurposeAccounts()).Single(item => item.CurrencyCode == CurrencyCode.KES);
			var service = new PurposeAccountService();
			await service.Open("School fees", new Money(CurrencyCode.KES, 12000m), DateTime.Today.AddMonths(6), GoalCategoryType.School_Studies, account.Number,
				InstallmentFrequencyType.Monthly, DateTime.Today.Day.ToString(), new Money(CurrencyCode.KES, 2000m), DateTime.Today, 6, "true");

			var summary = new PurposeAccountSummary(null);
			await summary.GetDetail();
			var goal = summary.Portfolio.ListPurposeAccounts<PurposeAccountDetails>().Single();
			await goal.GetDetail();
			Assert.Equal((2000m, PurposeAccountStatusType.Active, GoalCategoryType.School_Studies), (goal.CurrentBalance.Amount, goal.Status, goal.Category));
			Assert.Equal(("5", InstallmentFrequencyType.Monthly, account.Number), (goal.DebitsRemaining, goal.Frequency, goal.DebitAccount.Number));
			Assert.Equal(2000m, goal.Transactions.Single().Amount.Amount);

			service.FromAccountSelected(account.Number);
			service.ToAccountSelected(goal.Number);
			await Assert.ThrowsAsync<GatewayException>(() => service.Topup(new Money(CurrencyCode.KES, 10000000m), "Too much"));

			await service.Close(goal.Number, false, false);
			await summary.GetDetail();
			Assert.Equal(PurposeAccountStatusType.PendingClosure, summary.Portfolio.ListPurposeAccounts<PurposeAccountDetails>().Single().Status);
			await Assert.ThrowsAsync<GatewayException>(() => service.Topup(new Money(CurrencyCode.KES, 100m), "Late"));
		}
	}
}
