using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Review;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Form
{
    /// <summary>
    /// Checks the form, has the bank check the purchase (network limits, balance) and opens the
    /// review; a purchase the bank refuses keeps the customer on the form.
    /// </summary>
    internal class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandContinue(FormViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var payment = _viewModel.Payment;
            await payment.Validate(((ListItemAccount)_viewModel.FromAccount.Value).Account, _viewModel.TransactionAmount.Amount(), string.Empty, _viewModel.PaymentProductInformation);

            if (!string.IsNullOrEmpty(payment.ValidateTransactionReferenceNumber))
            {
                // Cleared first, so continuing again after going back lists the rows once.
                var items = _viewModel.Parameter.ListItemTransactionDetailReview;
                items.Clear();
                var payee = payment.GetRecipient<RecipientDetailed>().Payee;
                items.Add(new ListItemTransactionDetailItem(payee.ReferenceValues.Label, payee.ReferenceValues.Value));
                items.Add(new ListItemTransactionDetailItem(Resources.ReviewNetworkLabel, payee.Name));

                await _navigationService.Navigate<ReviewViewModel, ParameterBuyAirtime>(_viewModel.Parameter);
            }
        }
    }
}
