/*
 * Runs the PesaLink form's Continue button in two phases, using state shared with FormViewModel.
 * While PhoneNumberValid is false, only the mobile number is checked, and the bank is asked to
 * verify it. A successful verification locks the number and switches the form to its full state.
 * On a later press, the identifier for the tab, the bank, the source account and the amount are
 * validated. The identifier and account are then stored on the shared Parameter and its model, the
 * transfer is validated with the bank, and the review opens only when validation returns true.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Pesalink;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form
{
    /// <summary>
    /// Verifies a mobile number first; once it is verified, or for an account number, validates
    /// the transfer with the bank and opens its review.
    /// </summary>
    internal class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(FormViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// This is only ever true on the mobile tab, because InitializeInputFields sets
        /// PhoneNumberValid to true for the account-number tab.
        /// </summary>
        private bool IsVerifyingNumber => !_viewModel.PhoneNumberValid;

        public override bool MayContinueWithExecute()
        {
            // Once a mobile number is verified, it is validated again with the others although it
            // is disabled. PaymentReason is left out and has no required rule in the form, so it
            // may be empty.
            var fields = IsVerifyingNumber ? new[] { _viewModel.CellphoneNumber }
                : new[] { _viewModel.PesalinkTransactionType == PesalinkTransactionType.AccountNumber ? _viewModel.AccountNumber : _viewModel.CellphoneNumber,
                          _viewModel.Bank, _viewModel.FromAccount, _viewModel.Amount };

            // Every field is validated, so each shows its own message.
            foreach (var field in fields)
            {
                field.ValidateValue(true);
            }

            return fields.All(field => field.IsValid);
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var model = _viewModel.Parameter.Model;
            if (IsVerifyingNumber)
            {
                // A number the bank cannot verify throws, and the form stays as it is.
                var recipient = await model.VerifyMobileNumber(_viewModel.CellphoneNumber.GetValueAsString());
                // A null recipient leaves the form unchanged, so the next press verifies again.
                if (recipient != null)
                {
                    _viewModel.CellphoneNumber.IsEnabled = false;
                    _viewModel.PhoneNumberValid = true;
                    _viewModel.ButtonTitleText = Resources.FormContinueButtonText;
                }

                // Verification and transfer validation never happen in the same press; the
                // customer chooses bank, account and amount after this.
                return;
            }

            // The same choice as in MayContinueWithExecute, so the field sent is the one that was
            // just validated.
            var identifier = _viewModel.PesalinkTransactionType == PesalinkTransactionType.AccountNumber ? _viewModel.AccountNumber : _viewModel.CellphoneNumber;
            _viewModel.Parameter.Identifier = identifier.GetValueAsString();
            // FromAccount.Value holds the ListItemAccount put there by the account selector; the
            // required rule has already run.
            model.SelectedAccount = ((ListItemAccount)_viewModel.FromAccount.Value).Account;
            // Parsed with the current culture, for example "1250.50" gives 1250.50 under en-US.
            var amount = decimal.Parse(_viewModel.Amount.GetValueAsString(), CultureInfo.CurrentCulture);
            // The bank's ListItem carries its PesalinkBank in Tag, as CommandSelectBank builds it.
            // A false result keeps the customer on the form.
            if (await model.Validate(amount, _viewModel.PaymentReason.GetValueAsString(), (PesalinkBank)((ListItem)_viewModel.Bank.Value).Tag, _viewModel.Parameter.Identifier))
            {
                // The same Parameter goes on, so the review reads the model's
                // ValidateTransactionResult and the Identifier set above.
                await _navigationService.Navigate<ReviewViewModel, ParameterPesalinkTransaction>(_viewModel.Parameter);
            }
        }
    }
}
