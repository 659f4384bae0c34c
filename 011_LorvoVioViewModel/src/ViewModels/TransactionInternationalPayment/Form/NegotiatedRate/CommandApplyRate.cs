/*
 * Writes what the customer entered on the negotiated-rate screen into the shared rate detail, then
 * closes that screen with the detail as its result, but only once the form's validation passes.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form.NegotiatedRate
{
    /// <summary>
    /// Completes the detail with the rate and reference entered and closes with it.
    /// </summary>
    public class CommandApplyRate : CommandBaseAsynchronous
    {
        private readonly NegotiatedRateViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandApplyRate(NegotiatedRateViewModel viewModel, IMvxNavigationService navigationService) : base(string.Empty)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate is run so the fields show their messages; the summary message is thrown
            // away, and IsValid alone decides whether the command goes on.
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var detail = _viewModel.Detail;
            // Only the amount comes from the field; the currency code is taken from the bank's
            // current rate, so "18.2345" typed becomes 18.2345 in that rate's currency.
            detail.EnteredNegotiatedRate = new Money(detail.CurrentRate.Code, decimal.Parse(_viewModel.ExchangeRate.GetValueAsString()));
            detail.EnteredNegotiatedRateReference = _viewModel.ReferenceNumber.GetValueAsString().Trim();
            // Detail is the same object Prepare took from the payment parameter, so it is changed
            // in place and also returned as the close result.
            await _navigationService.Close(_viewModel, detail);
        }
    }
}
