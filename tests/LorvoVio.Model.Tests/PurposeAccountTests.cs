using System;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.PurposeAccount;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.Model.Tests
{
	/// <summary>
	/// A goal reads back the category and the frequency it was opened with: the model sends the
	/// category as its number and the frequency as its code, and reads both back from the goal.
	/// </summary>
	[Collection(ModelCollection.Name)]
	public class PurposeAccountTests
	{
		[Fact]
		public async Task AGoalReadsBackTheCategoryAndTheFrequencyItWasOpenedWith()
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
			Assert.Equal((GoalCategoryType.School_Studies, InstallmentFrequencyType.Monthly), (goal.Category, goal.Frequency));
		}
	}
}
