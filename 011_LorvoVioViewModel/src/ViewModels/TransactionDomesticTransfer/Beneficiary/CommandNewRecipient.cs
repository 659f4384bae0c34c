/*
 * Starts entry of a new beneficiary: it creates a fresh once-off transfer of the controller's
 * transfer type, initialises it for the current transaction type and makes it the controller's
 * selected transfer, then opens one of two new-recipient screens. Both screens are handed a
 * CommandContinueForNewRecipient over the same parameter, which later writes the entered details
 * onto this transfer and moves on to the form.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Model.Transfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form;
using LorvoVio.Model;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary
{
    public class CommandNewRecipient : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandNewRecipient(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var transfer = new TransferDomesticOnceOff(_viewModel.Parameter.TransferController.TransferType);
            await transfer.Initialize(_viewModel.Parameter.TransferController.TransactionType);
            // Selecting the transfer here is what lets the continue command find it again through
            // SelectedTransfer.
            _viewModel.Parameter.TransferController.SelectDomesticOnceOff(transfer);

            // Transaction type "RT" uses the instant payment screen, fed with a bank list fetched
            // at this point; every other type uses the domestic screen.
            if (_viewModel.Parameter.TransferController.TransactionType == "RT")
            {
                var ghIPSSBanks = await new GhiPSS().ListBanks();
                
                var viewParameter = new ParameterNewRecipientGhIPSSInstantPayment(ghIPSSBanks,
                    ContainingFlow.OnceOff, 
                    new CommandContinueForNewRecipient(_viewModel.Parameter, _navigationService));

                await _navigationService.Navigate<LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment.BeneficiaryNewViewModel, ParameterNewRecipientGhIPSSInstantPayment>(viewParameter);
            }
            else
            {
                // The domestic screen gets the transfer and transaction types plus the country
                // list loaded by the transfer's Initialize call above.
                var viewParameter = new ParameterNewRecipientDomesticTransfer(_viewModel.Parameter.TransferController.TransferType,
                    _viewModel.Parameter.TransferController.TransactionType, 
                    transfer.CountryList, ContainingFlow.OnceOff, new CommandContinueForNewRecipient(_viewModel.Parameter, _navigationService));

                await _navigationService.Navigate<LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer.BeneficiaryNewViewModel, ParameterNewRecipientDomesticTransfer>(viewParameter);    
            }
        }
    }
}
