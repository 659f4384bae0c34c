/*
 * Converts a domestic-transfer form into a pending beneficiary. The account number is categorised,
 * the optional country and bank selections are flattened into plain values, and the domestic
 * review call is made on the shared RecipientManagement. Navigation to the review screen follows
 * only after that call completes, since the screen reads the same object.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    public class CommandContinueAddDomesticBeneficiary : CommandBaseActivityIndicatorAsync
    {
        Model.RecipientManagement.RecipientManagement _parameter;
        IMvxNavigationService _navigationService;

        public CommandContinueAddDomesticBeneficiary(Model.RecipientManagement.RecipientManagement parameter, IMvxNavigationService navigationService)
        {
            _parameter = parameter;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            ParameterNewRecipientDomesticTransfer param = parameter as ParameterNewRecipientDomesticTransfer;
            // The bank type is derived from the account number alone, not from the chosen bank.
            Model.AccountNumberCategory beneficiaryBankType = Model.AccountNumberCategorizer.DetermineCategory(param.AccountNumber);
            // The country is optional: with no selection the cast is skipped and a null code is
            // sent. When a country is set, its Tag must be a Model.Country or the explicit cast
            // throws.
            Model.Country country = (Model.Country)param.Country?.Tag;

            // Every bank-derived argument uses ?., so with no bank selected the SWIFT code, bank
            // address, name and country all go through as null. The typed branch and bank codes
            // are still sent.
            await _parameter.ReviewNewBeneficiaryFundTransferDomesticAsync(
                                                                            param.Name,
                                                                            beneficiaryBankType, 
                                                                            param.AccountNumber, 
                                                                            param.Name, 
                                                                            param.BranchCode, 
                                                                            param.BankCode, 
                                                                            param.Bank?.SWIFTCode,
                                                                            param.Bank?.Address, 
                                                                            param.Bank?.BankName,
                                                                            param.Bank?.Country, 
                                                                            country?.Code, 
                                                                            param.Address, 
                                                                            param.City);
                                                                            
            var parameterRecipientManagement = new ParameterRecipientManagement(_parameter);
            await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
        }
    }
}
