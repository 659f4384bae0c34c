/*
 * Drives SharedItemSelectorViewModel with no UI at all. It prepares two groups, runs the search
 * and selection commands, and reads the chosen entry from a navigation double. The double
 * implements only the Close overload that carries a result, storing that result. Every other
 * navigation member throws NotSupportedException, so any navigation besides closing with a result
 * fails the test.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using Xunit;

namespace LorvoVio.ViewModel.Tests
{
	/// <summary>
	/// Shares the app collection so the selector runs after the fixture's start and never alongside
	/// other tests that use static state.
	/// </summary>
	[Collection(AppCollection.Name)]
	public class SharedItemSelectorTests
	{
		/// <summary>
		/// The search keeps the entries whose label holds the text, in their groups, and empty
		/// text shows all again; a disabled entry is not chosen, an enabled one closes the
		/// selector with it.
		/// </summary>
		[Fact]
		public void TheSearchFiltersGroupedEntriesByLabelAndOnlyAnEnabledEntryIsChosen()
		{
			// Result stays null until the view model closes itself with a result.
			var navigation = new SelectorClosing();
			var viewModel = new SharedItemSelectorViewModel(navigation);
			var kisumu = new ListItem("Kisumu - 021", "021");
			// The disabled entry still appears in search results; only choosing it is refused.
			var kitale = new ListItem("Kitale - 030", "030") { IsEnabled = false };
			viewModel.Prepare(new ParameterSharedItemSelector
			{
				Items = new[] { new GroupedListItem("K", new[] { kisumu, kitale }), new GroupedListItem("N", new[] { new ListItem("Nairobi Main - 001", "001") }) },
				IsGrouped = true,
				AllowSearch = true
			});

			// "KI" keeps both "Kisumu" and "Kitale", so the match ignores case. "Nairobi Main -
			// 001" does not hold it, and its emptied group N is dropped entirely, leaving the
			// single group K.
			viewModel.SearchCommand.Execute("KI");
			var group = Assert.Single(viewModel.Items.Cast<GroupedListItem>());
			Assert.Equal(new[] { kisumu, kitale }, group);
			// Empty text restores both groups, not just the entries of the group that matched
			// last.
			viewModel.SearchCommand.Execute("");
			Assert.Equal(2, viewModel.Items.Count());

			viewModel.ItemSelectedCommand.Execute(kitale);
			// Still null because choosing the disabled entry did not call Close.
			Assert.Null(navigation.Result);
			viewModel.ItemSelectedCommand.Execute(kisumu);
			Assert.Same(kisumu, navigation.Result);
		}

		/// <summary>
		/// Records the result the selector closes with.
		/// </summary>
		private class SelectorClosing : IMvxNavigationService
		{
			public object Result { get; private set; }

			/// <summary>
			/// Records the result and reports the close as successful, the only navigation this
			/// double allows.
			/// </summary>
			public Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default) where TResult : class
			{
				Result = result;
				return Task.FromResult(true);
			}

			/// <summary>
			/// Any attempt to open another screen throws, so the selector must not navigate onward.
			/// </summary>
			public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
				where TViewModel : IMvxViewModel<TParameter, TResult> where TResult : class => throw new System.NotSupportedException();
			public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel => throw new System.NotSupportedException();
			public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter> => throw new System.NotSupportedException();
			public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default) => throw new System.NotSupportedException();
			public Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default) => throw new System.NotSupportedException();
		}
	}
}
