/*
 * Saves step 2 of the international beneficiary form and moves on to step 3. After the form
 * validates, it records the entered account value and classes it as an IBAN or a plain account
 * number. It adds the clearing code and clearing network code when those fields exist, then
 * navigates with the same shared parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep3;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2
{
    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewStep2ViewModel _viewModel;
        private readonly IMvxNavigationService _navigationViewService;
        public CommandContinue(BeneficiaryNewStep2ViewModel viewModel, IMvxNavigationService navigationViewService) : base("")
        {
            _navigationViewService = navigationViewService;
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out var validationSummary);

            return _viewModel.Form.IsValid;
        }


        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A new step-2 object replaces any earlier one, so going back and continuing again
            // overwrites the saved details.
            _viewModel.Parameter.InternationalPaymentRecipientNewStep2 = new ParameterBeneficiaryNewStep2()
            {
                AccountIBAN = _viewModel.AccountIBAN.GetValueAsString(),
                AccountNumberType = GetAccountNumberType(_viewModel.AccountIBAN.GetValueAsString())
            };

            if (_viewModel.ClearingCode != null)
            {
                _viewModel.Parameter.InternationalPaymentRecipientNewStep2.ClearingCode = _viewModel.ClearingCode.GetValueAsString();
            }

            // The network code is taken only when the field holds a ListItem tagged with
            // ClearingNetworkDetails, as the clearing-network picker builds it; otherwise
            // ClearingNetwork keeps its default.
            if (_viewModel.ClearingNetwork != null && _viewModel.ClearingNetwork.Value is ListItem listItem && listItem.Tag is ClearingNetworkDetails clearingNetwork)
            {
                _viewModel.Parameter.InternationalPaymentRecipientNewStep2.ClearingNetwork = clearingNetwork.NetworkCode;
            }

            await _navigationViewService.Navigate<BeneficiaryNewStep3ViewModel, ParameterBeneficiaryNew>(_viewModel.Parameter);
        }

        /// <summary>
        /// The length must exceed 4, so "AB12" counts as an account number while "AB123" counts as
        /// an IBAN. Letters are tested with char.IsLetter, so lower-case and non-Latin letters also
        /// pass, and nothing after the fourth character is checked. Example: "1234567" is an
        /// account number because its first character is not a letter.
        /// </summary>
        private AccountNumberType GetAccountNumberType(string accountNumber)
        {
            // A value of at most 34 characters that starts with two letters followed by two check
            // digits is classed as an IBAN; empty, null or any other value counts as a plain
            // account number.
            return string.IsNullOrEmpty(accountNumber) ? AccountNumberType.AccountNumber
                : accountNumber.Length > 4 && accountNumber.Length <= 34
                  && char.IsLetter(accountNumber[0]) && char.IsLetter(accountNumber[1])
                  && char.IsDigit(accountNumber[2]) && char.IsDigit(accountNumber[3])
                    ? AccountNumberType.IBAN : AccountNumberType.AccountNumber;
        }

    }


}
