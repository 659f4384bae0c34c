/*
 * Turns the filled card payment form into a validated payment. It reads the chosen account, amount
 * and reference, passes them to the payment's validation, and then hands that same payment object
 * to the review.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form
{
    /// <summary>
    /// Validates the payment with the gateway, then opens the review.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(FormViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate marks each invalid field. The command continues only when the whole form is
            // valid, including the payment-amount choice when Prepare added it.
            _viewModel.Form.Validate(out string invalidityMessage);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // FromAccount holds the ListItemAccount picked in the selector; its account also sets
            // the amount's currency.
            var fromAccount = ((ListItemAccount)_viewModel.FromAccount.Value).Account;
            var amount = new Money(fromAccount.CurrencyCode, decimal.Parse(_viewModel.Amount.GetValueAsString()));
            await _viewModel.Payment.Validate(fromAccount, amount, _viewModel.Reference.GetValueAsString());
            // The review is prepared from this payment object only after its validation has
            // completed.
            await _navigationService.Navigate<ReviewViewModel, Model.Payment.Payment>(_viewModel.Payment);
        }
    }
}
