using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Class CommandSelectTransactionType.
    /// Implements the <see cref="LorvoVio.Presentation.Executables.CommandBaseAsynchronous" />
    /// </summary>
    /// <seealso cref="LorvoVio.Presentation.Executables.CommandBaseAsynchronous" />
    public class CommandSelectTransactionType : CommandBaseAsynchronous
    {
        #region Class Fields

        /// <summary>
        /// The view model
        /// </summary>
        private readonly TransactionHistoryViewModel _viewModel;

        /// <summary>
        /// The navigation service
        /// </summary>
        private readonly IMvxNavigationService _navigationService;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="CommandSelectTransactionType" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="navigationService">The navigation service.</param>
        public CommandSelectTransactionType(TransactionHistoryViewModel viewModel, IMvxNavigationService navigationService) : base(string.Empty)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        #endregion

        /// <summary>
        /// Executes the implementation asynchronously.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Opens the shared item selector over the transaction types and waits for the choice;
            // the result is null when nothing is picked.
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(
                new ParameterSharedItemSelector { Items = _viewModel.TransactionTypes });

            // A null result keeps the current type filter and skips the reload.
            if (result != null)
            {
                _viewModel.SelectedTransactionType = result;

                // Passing false refreshes only the transactions, so the selected recipient stays
                // as it was instead of going back to the first entry.
                await new OperationGetTransactionHistory(_viewModel, false).ExecuteAsync();
            }
        }
    }
}
