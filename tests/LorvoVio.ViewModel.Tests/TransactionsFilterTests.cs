using System;
using LorvoVio.ViewModel.ViewModels.Accounts.CASASummary;
using Xunit;

namespace LorvoVio.ViewModel.Tests
{
	[Collection(AppCollection.Name)]
	public class TransactionsFilterTests
	{
		/// <summary>
		/// A range of dates needs both dates, the end not before the start; until then
		/// the filter is not applied and the end date says why.
		/// </summary>
		[Fact]
		public void ARangeOfDatesEndingBeforeItStartsIsRefused()
		{
			// Refused before it would close, so no navigation is needed.
			var filter = new TransactionsFilterViewModel(null);
			filter.Prepare(new TransactionsFilter());
			filter.SelectedDateRangeIndex = (int)DateRangeFilterType.Custom;

			filter.ApplyFilterCommand.Execute(null);
			Assert.Equal("Please choose a start date.", filter.StartDate.Prompt);
			Assert.Equal("Please choose an end date.", filter.EndDate.Prompt);

			filter.StartDate.Value = new DateTime(2025, 5, 6);
			filter.EndDate.Value = new DateTime(2025, 5, 1);
			filter.ApplyFilterCommand.Execute(null);
			Assert.True(filter.StartDate.IsValid);
			Assert.Equal("The end date must be after the start date.", filter.EndDate.Prompt);
		}
	}
}
