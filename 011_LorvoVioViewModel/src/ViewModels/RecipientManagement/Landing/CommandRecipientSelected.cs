using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails;
using LorvoVio.Presentation.Recipients;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    /// <summary>
    /// Opens the details of a tapped recipient; taps on items that are not recipients, or without
    /// RecipientData, are ignored.
    /// </summary>
    internal class CommandRecipientSelected : CommandBaseAsynchronous
    {
        readonly IMvxNavigationService _navigationService;
        readonly Model.RecipientManagement.RecipientManagement _recipientManagement;

        public CommandRecipientSelected(IMvxNavigationService navigationService, Model.RecipientManagement.RecipientManagement recipientManagement) : base("")
        {
            _navigationService = navigationService;
            _recipientManagement = recipientManagement;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ListItemRecipient listItemRecipient)
            {
                if (listItemRecipient.Tag is Model.RecipientData clickedRecipient)
                {
                    // Details are loaded into the shared RecipientManagement before navigating,
                    // because the details screen reads them from that same object; a failed load
                    // has reported its error and leaves the earlier recipient's details there, so
                    // the screen is not opened.
                    var operation = new OperationInitializeRecipientDetails(_recipientManagement, clickedRecipient) { ShowActivityIndicator = true };
                    await operation.ExecuteAsync();
                    if (operation.Exception == null)
                    {
                        var parameterRecipientManagement = new ParameterRecipientManagement(_recipientManagement);
                        await _navigationService.Navigate<RecipientDetailsViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
                    }
                }
            }
        }
    }
}
