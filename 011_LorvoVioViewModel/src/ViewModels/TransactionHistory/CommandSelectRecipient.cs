using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Class CommandSelectRecipient.
    /// Implements the <see cref="LorvoVio.Presentation.Executables.CommandBaseAsynchronous" />
    /// </summary>
    /// <seealso cref="LorvoVio.Presentation.Executables.CommandBaseAsynchronous" />
    public class CommandSelectRecipient : CommandBaseAsynchronous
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
        /// Initialises a new instance of the <see cref="CommandSelectRecipient" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="navigationService">The navigation service.</param>
        public CommandSelectRecipient(TransactionHistoryViewModel viewModel, IMvxNavigationService navigationService) : base(string.Empty)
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
            // Opens the shared item selector over the current recipient list and waits for the
            // chosen item; the result is null when the selector closes without a choice.
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(
                new ParameterSharedItemSelector { Items = _viewModel.Recipients });

            // A null result leaves the current filter and list unchanged, so backing out of the
            // selector triggers no reload.
            if (result != null)
            {
                _viewModel.SelectedRecipient = result;

                // Passing false reloads only the transaction list; the type and recipient lists
                // and their selections are kept rather than rebuilt.
                await new OperationGetTransactionHistory(_viewModel, false).ExecuteAsync();
            }
        }
    }
}
