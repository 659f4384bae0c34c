/*
 * Handles a tap on an existing recipient: it hands the recipient to the transfer controller in the
 * way that matches the transfer type, then opens the transfer form with the shared parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary
{
    public class CommandRecipientSelected : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandRecipientSelected(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The list item's Tag carries the model recipient that is passed to the controller.
            var selectedRecipient = parameter as ListItemRecipient;

            // NotOnUs and OnUs each have their own selection call; any other type skips selection
            // but still navigates to the form.
            if (_viewModel.Parameter.TransferController.TransferType == TransferDomesticOnceOffType.NotOnUs)
            {
                await _viewModel.Parameter.TransferController.SelectDomesticToNonObsato(selectedRecipient.Tag as Model.Recipient);
            }
            else if (_viewModel.Parameter.TransferController.TransferType == TransferDomesticOnceOffType.OnUs)
            {
                await _viewModel.Parameter.TransferController.SelectDomesticToObsato(selectedRecipient.Tag as Model.Recipient);
            }
            
            await _navigationService.Navigate<FormViewModel, ParameterDomesticTransfer>(_viewModel.Parameter);
        }
    }
}
