/*
 * Gathers a three-step international payment form into one call on the shared RecipientManagement,
 * then opens the review screen for it. Step one supplies the beneficiary's name, country and
 * addresses, step two the account or IBAN and any clearing details, and step three the SWIFT
 * lookups for the beneficiary bank and an optional intermediary bank. Whether an intermediary bank
 * SWIFT code was chosen decides which of two argument sets is sent. The review call is awaited
 * before navigating, because NewRecipientReviewViewModel reads its details from the same object.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment;
using MvvmCross.Navigation;
using System;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    internal class CommandContinueAddInternationalBeneficiary : CommandBaseActivityIndicatorAsync
    {
        /// <summary>
        /// The review call is made on this shared recipient state, and the same instance is then
        /// handed to the review screen.
        /// </summary>
        readonly Model.RecipientManagement.RecipientManagement _parameter;
        readonly IMvxNavigationService _navigationService;

        public CommandContinueAddInternationalBeneficiary(Model.RecipientManagement.RecipientManagement recipientManagement, IMvxNavigationService navigationService)
        {
            _parameter = recipientManagement;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The parameter must be a ParameterBeneficiaryNew with all three steps present,
            // because each step is dereferenced without checks.
            ParameterBeneficiaryNew param = parameter as ParameterBeneficiaryNew;
            // The bank type is categorised from the step-two account or IBAN string.
            Model.AccountNumberCategory beneficiaryBankType = Model.AccountNumberCategorizer.DetermineCategory(param.InternationalPaymentRecipientNewStep2.AccountIBAN);
            // Step one's country selection is required here: its Tag is cast directly to
            // Model.Country, and its Code is sent in both branches.
            var country = ((Model.Country)param.InternationalPaymentRecipientNewStep1.Country.Tag);
            // networkCode stays null unless an intermediary clearing network was picked. In that
            // case it takes the NetworkCode of the ClearingNetworkDetails held in that selection's
            // Tag.
            string networkCode = null;
            if (param.InternationalPaymentRecipientNewStep3.IntermediaryClearingNetworkDetails != null)
            {
                networkCode = (param.InternationalPaymentRecipientNewStep3.IntermediaryClearingNetworkDetails.Tag as Model.ClearingNetworkDetails).NetworkCode;
            }
                       
            // With an intermediary bank SWIFT code, the call carries the intermediary bank's code,
            // country, name, SWIFT code, branch code and address, plus the intermediary clearing
            // code, networkCode and step one's second address line. Arguments 11 and 20 are null
            // in both branches. The beneficiary bank details come from
            // BeneficiarySWIFTCode.Branch, so that selection must exist.
            if (param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode != null)
            {
                await _parameter.ReviewNewBeneficiaryFundTransferINTLAsync(param.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                                                                            beneficiaryBankType,
                                                                            param.InternationalPaymentRecipientNewStep2.AccountIBAN,
                                                                            param.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Address,
                                                                            country.Code,
                                                                            param.InternationalPaymentRecipientNewStep2.ClearingCode,
                                                                             param.InternationalPaymentRecipientNewStep2.ClearingNetwork,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Country,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Name,
                                                                            null,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.SWIFTCode,
                                                                            param.InternationalPaymentRecipientNewStep1.Address2,
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.BankCode,
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.Country,
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.BankName,
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryClearingCode,
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.SWIFTCode,
                                                                            networkCode,
                                                                            null,
                                                                            param.InternationalPaymentRecipientNewStep1.City, 
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.Code,
                                                                            param.InternationalPaymentRecipientNewStep3.IntermediaryBankSWIFTCode.Branch.Address,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Code,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.BankName,
                                                                            param.InternationalPaymentRecipientNewStep1.Address1
                                                                            );
            }
            else
            {
                // Without an intermediary, arguments 13 to 20 and 22 to 23 are null, so neither
                // Address2 nor any networkCode computed above is sent. The beneficiary details,
                // step-two clearing code and network, city and Address1 match the other branch.
                await _parameter.ReviewNewBeneficiaryFundTransferINTLAsync(param.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                                                                            beneficiaryBankType,
                                                                            param.InternationalPaymentRecipientNewStep2.AccountIBAN,
                                                                            param.InternationalPaymentRecipientNewStep1.BeneficiaryName,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Address,
                                                                            country.Code,
                                                                            param.InternationalPaymentRecipientNewStep2.ClearingCode,
                                                                            param.InternationalPaymentRecipientNewStep2.ClearingNetwork,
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
                                                                            param.InternationalPaymentRecipientNewStep1.City,
                                                                            null,
                                                                            null,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.Code,
                                                                            param.InternationalPaymentRecipientNewStep3.BeneficiarySWIFTCode.Branch.BankName,
                                                                            param.InternationalPaymentRecipientNewStep1.Address1
                                                                        );
            }

            // The review screen receives the same RecipientManagement instance, wrapped in a
            // navigation parameter.
            var parameterRecipientManagement = new ParameterRecipientManagement(_parameter);
            await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
        }
    }   
}
