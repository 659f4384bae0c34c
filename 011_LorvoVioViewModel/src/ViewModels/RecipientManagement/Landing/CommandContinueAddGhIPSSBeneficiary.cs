/*
 * Turns an instant-payment form into a pending beneficiary by reusing the domestic fund-transfer
 * review call, then opens the review screen on the shared RecipientManagement. The form supplies
 * only a name, account number, bank code and bank name, so the other arguments are filled with
 * fixed blanks.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using MvvmCross.Navigation;
using System;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    public class CommandContinueAddGhIPSSBeneficiary : CommandBaseActivityIndicatorAsync
    {
        readonly Model.RecipientManagement.RecipientManagement _parameter;
        readonly IMvxNavigationService _navigationService;

        public CommandContinueAddGhIPSSBeneficiary(Model.RecipientManagement.RecipientManagement parameter, IMvxNavigationService navigationService)
        {
            _parameter = parameter;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            ParameterNewRecipientGhIPSSInstantPayment param = parameter as ParameterNewRecipientGhIPSSInstantPayment;
            // As in the domestic command, the bank type comes from categorising the account
            // number.
            Model.AccountNumberCategory beneficiaryBankType = Model.AccountNumberCategorizer.DetermineCategory(param.AccountNumber);
            
            // Compared with the domestic command, the branch code, SWIFT code and bank address are
            // sent as empty strings, while the bank country, country code, address and city are
            // null. Changing either convention changes what the review call receives. The bank
            // name is read straight from the form rather than from a bank object.
            await _parameter.ReviewNewBeneficiaryFundTransferDomesticAsync(param.Name,
                                                                            beneficiaryBankType,
                                                                            param.AccountNumber, 
                                                                            param.Name, 
                                                                            "", 
                                                                            param.BankCode, 
                                                                            "", 
                                                                            "", 
                                                                            param.BankName,
                                                                            null, 
                                                                            null, 
                                                                            null, 
                                                                            null);
            var parameterRecipientManagement = new ParameterRecipientManagement(_parameter);
            await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
        }
    }
}
