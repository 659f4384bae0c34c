/*
 * Builds an RTGS beneficiary from the same three-step form type as the international flow, sends
 * it through the international fund-transfer review call, and then opens the review screen on the
 * shared RecipientManagement. Only the beneficiary's name, account, country, first address line
 * and beneficiary-bank SWIFT details are passed. The clearing fields and intermediary fields are
 * all null.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    internal class CommandContinueAddRTGSBeneficiary : CommandBaseActivityIndicatorAsync
    {
        readonly Model.RecipientManagement.RecipientManagement _parameter;
        readonly IMvxNavigationService _navigationService;

        public CommandContinueAddRTGSBeneficiary(Model.RecipientManagement.RecipientManagement recipientManagement, IMvxNavigationService navigationService)
        {
            _parameter = recipientManagement;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The parameter and its steps one to three are dereferenced directly, so all of them
            // must be present.
            ParameterBeneficiaryNew param = parameter as ParameterBeneficiaryNew;
            // The bank type is categorised from the step-two account or IBAN.
            Model.AccountNumberCategory beneficiaryBankType = Model.AccountNumberCategorizer.DetermineCategory(param.InternationalPaymentRecipientNewStep2.AccountIBAN);
            // The country Tag is read with as rather than with the explicit cast the international
            // command uses; Code is then read from the result.
            var country = (param.InternationalPaymentRecipientNewStep1.Country.Tag as Model.Country);
            // Compared with the international command's no-intermediary branch, arguments 7 and 8
            // (the step-two clearing code and network) and argument 21 (the city) are also null
            // here, so 13 through 23 are all null. The beneficiary branch address, country, name,
            // SWIFT code, code and bank name fill the same positions as before.
            await _parameter.ReviewNewBeneficiaryFundTransferINTLAsync(param.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                                                                        beneficiaryBankType,
                                                                        param.InternationalPaymentRecipientNewStep2.AccountIBAN,
                                                                        param.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                                                                        param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Address,
                                                                        country.Code,
                                                                        null,
                                                                        null,
                                                                        param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Country,
                                                                        param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Name,
                                                                        null,
                                                                        param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.SWIFTCode,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        null,
                                                                        param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Code,
                                                                         param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.BankName,
                                                                        param.InternationalPaymentRecipientNewStep1.Address1);
            // This is the same hand-off as in the other continue commands: the shared instance
            // goes to NewRecipientReviewViewModel.
            var parameterRecipientManagement = new ParameterRecipientManagement(_parameter);
            await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
        }
    }
}
