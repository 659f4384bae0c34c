using System;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.Form;
using Obsato.DotNetStandard.DataTypes;
using Xunit;

namespace LorvoVio.ViewModel.Tests
{
	public class InstallmentPlanTests
	{
		/// <summary>
		/// A goal's contributions: a monthly day past a month's end falls on its last day and the
		/// amount is shared out rounded up to the cent; a weekly plan starts on the next such
		/// weekday, today included.
		/// </summary>
		[Fact]
		public void ContributionsFallOnTheMonthsLastDayAndAreRoundedUp()
		{
			var monthly = InstallmentPlan.Create(new Money(CurrencyCode.KES, 1000m), new DateTime(2027, 4, 30), InstallmentFrequencyType.Monthly, 31, new DateTime(2027, 2, 10));
			Assert.Equal((new DateTime(2027, 2, 28), 3, 333.34m), (monthly.NextInstallmentDate, monthly.NumberOfDebits, monthly.InstallmentAmount.Amount));

			var weekly = InstallmentPlan.Create(new Money(CurrencyCode.KES, 600m), new DateTime(2027, 3, 5), InstallmentFrequencyType.Weekly, (int)DayOfWeek.Friday, new DateTime(2027, 2, 19));
			Assert.Equal((new DateTime(2027, 2, 19), 3, 200m), (weekly.NextInstallmentDate, weekly.NumberOfDebits, weekly.InstallmentAmount.Amount));
		}
	}
}
