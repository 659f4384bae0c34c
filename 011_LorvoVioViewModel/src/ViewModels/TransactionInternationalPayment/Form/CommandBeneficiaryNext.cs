/*
 * Next step for a payment to an existing beneficiary: after both forms validate, it reads amount,
 * currency, charge, optional payment reason, remittance, reference and negotiated rate from the
 * form view model, awaits Validate on the shared international transfer with them, and opens the
 * review screen with the same parameter.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    public class CommandBeneficiaryNext : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private IMvxNavigationService _navigationService;

        internal CommandBeneficiaryNext(string label, FormViewModel viewModel, IMvxNavigationService navigationService) : base(label)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            // Both forms are validated for their side effects before IsValid is read, so each
            // form's state is refreshed even if the first fails.
            _viewModel.PayeePayerForm.Validate(out string _);
            _viewModel.TransactionDetailForm.Validate(out string _);
            return _viewModel.PayeePayerForm.IsValid && _viewModel.TransactionDetailForm.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            PaymentReason paymentReason = null;
            var charge = (Charge) ((ListItem)_viewModel.Charge.Value).Tag;
            // The amount is built from the selected currency's Tag and the parsed amount text; a
            // non-numeric amount makes decimal.Parse throw.
            Money selectedAmount = new Money((CurrencyCode)(_viewModel.Currency.Value as ListItem)?.Tag, decimal.Parse(_viewModel.Amount.GetValueAsString()));
            string? remittance = null;
            string? reference = null;
            double? rate = null;
            string? reference1 = null;
            // Unlike the new-beneficiary path, only HasPaymentReasons is checked, so the
            // PaymentReason field must then hold a selected ListItem.
            if (_viewModel.Parameter.InternationalTransfer.HasPaymentReasons) paymentReason = (PaymentReason)((ListItem)_viewModel.PaymentReason.Value).Tag;
            if (_viewModel.Remittance != null) remittance = _viewModel.Remittance.GetValueAsString();
            if (_viewModel.Reference != null) reference = _viewModel.Reference.GetValueAsString();
            if (_viewModel.CurrentNegotiatedRate != null)
            {
                rate = System.Convert.ToDouble(_viewModel.CurrentNegotiatedRate.Amount);
            }
            if (_viewModel.NegotiatedRateDetail != null && _viewModel.NegotiatedRateDetail.EnteredNegotiatedRateReference != null)
            {
                reference1 = _viewModel.NegotiatedRateDetail.EnteredNegotiatedRateReference;
            }

            // rate and reference1 carry the negotiated rate and its reference and stay null when
            // none was entered; the counter is set to 1 only after validation succeeds.
            await _viewModel.Parameter.InternationalTransfer.Validate(selectedAmount, charge.Key, paymentReason?.Key, paymentReason?.PaymentDetailsKey, remittance, reference, rate, reference1);
            _viewModel.Parameter.InternationalTransfer.ExecuteServiceCallCounter = 1;
            await _navigationService.Navigate<ReviewViewModel, ParameterInternationalPayment>(_viewModel.Parameter);
        }
    }
}
