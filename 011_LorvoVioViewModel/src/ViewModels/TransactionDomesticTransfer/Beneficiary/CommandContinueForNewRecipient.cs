/*
 * Finishes the new-recipient step of a domestic transfer: it takes the details entered on either
 * new-recipient screen, writes them onto the once-off transfer the controller currently holds, and
 * then opens the transfer form with the same shared parameter. It is built by the command that
 * starts a new recipient, which has already created and selected the once-off transfer read here.
 * The screen passes its own parameter object in, and the type of that object decides which set of
 * fields is copied.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Model.Transfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form;
using MvvmCross.Navigation;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary
{
    public class CommandContinueForNewRecipient : CommandBaseActivityIndicatorAsync
    {
        private readonly ParameterDomesticTransfer _parameter;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinueForNewRecipient(ParameterDomesticTransfer parameter, IMvxNavigationService navigationService)
        {
            _parameter = parameter;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The controller's selected transfer is expected to be the once-off transfer created
            // when the new-recipient screen was opened; it is selected again before its recipient
            // is set.
            var selectedTransfer = _parameter.TransferController.SelectedTransfer as TransferDomesticOnceOff;
            _parameter.TransferController.SelectDomesticOnceOff(selectedTransfer);

            if (parameter is ParameterNewRecipientDomesticTransfer newRecipientParameter)
            {
                // The chosen country is a list item whose Tag holds the Country; with no country
                // chosen, the code passed on is null.
                var newRecipientCountry = (Country)newRecipientParameter.Country?.Tag;
                selectedTransfer.SetNewRecipient(newRecipientParameter.MustSaveRecipient, 
                    newRecipientParameter.Name, 
                    newRecipientParameter.BankCode,
                    newRecipientParameter.BranchCode, 
                    newRecipientParameter.AccountNumber,
                    newRecipientParameter.Bank?.SWIFTCode, 
                    newRecipientParameter.Bank?.Address, 
                    
                    newRecipientParameter.Bank?.BankName,
                    newRecipientParameter.Bank?.Country, 
                    newRecipientCountry?.Code, 
                    newRecipientParameter.Address, 
                    newRecipientParameter.City,
                    newRecipientParameter.InstantPaymentDetails);
            }
            else if (parameter is ParameterNewRecipientGhIPSSInstantPayment beneficiaryNewGhIPSSInstantPayment)
            {
                // The instant payment screen supplies only name, bank code, account number and
                // bank name, so the branch, SWIFT and bank address slots get empty text and the
                // remaining details are null.
                selectedTransfer.SetNewRecipient(beneficiaryNewGhIPSSInstantPayment.MustSaveRecipient,
                    beneficiaryNewGhIPSSInstantPayment.Name,
                    beneficiaryNewGhIPSSInstantPayment.BankCode,
                    "", beneficiaryNewGhIPSSInstantPayment.AccountNumber,
                    "",
                    "",
                    beneficiaryNewGhIPSSInstantPayment.BankName, null, null, null, null, null);
            }

            // Navigation happens whatever the parameter type, so an unrecognised parameter reaches
            // the form with no new recipient written.
            await _navigationService.Navigate<FormViewModel, ParameterDomesticTransfer>(_parameter);
        }
    }
}
