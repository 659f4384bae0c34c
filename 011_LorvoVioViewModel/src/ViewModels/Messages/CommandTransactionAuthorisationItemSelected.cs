/*
 * Receives the selected list item as its parameter. When that item is a ListItemMessage, it
 * navigates to the authorisation view model with the message's Transaction, so the approval screen
 * works on the same transaction object.
 */
using System.Threading.Tasks;
using LorvoVio.Model.TransactionAuthorisation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionAuthorisation;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Messages
{
    /// <summary>
    /// Opens the selected message's payment for approval; a cleared selection opens nothing.
    /// </summary>
    public class CommandTransactionAuthorisationItemSelected : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandTransactionAuthorisationItemSelected(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A null or any other parameter fails this type test, so clearing the selection opens
            // nothing.
            if (parameter is ListItemMessage message)
            {
                await _navigationService.Navigate<TransactionAuthorisationViewModel, Transaction>(message.Transaction);
            }
        }
    }
}
