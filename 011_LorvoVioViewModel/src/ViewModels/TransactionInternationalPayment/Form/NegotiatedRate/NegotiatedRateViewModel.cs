using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation.Validations;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form.NegotiatedRate
{
    /// <summary>
    /// Takes the rate the customer negotiated with the bank, priced as the bank's own rate (units
    /// of the account's currency for one unit of the payment's), with the deal's reference; it
    /// closes with the completed detail, or with null when closed.
    /// </summary>
    public class NegotiatedRateViewModel : MvxViewModel<ParameterInternationalPayment, NegotiatedRateDetail>
    {
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }
        public FormField ExchangeRate { get; }
        public FormField ReferenceNumber { get; }

        /// <summary>
        /// Rates are entered with up to four decimals.
        /// </summary>
        public IFormInputFormatter FormatterDecimalDigits { get; } = new FormatterDecimalDigits(4);

        public string DestinationCurrencySymbol { get; private set; }
        public string ExchangeRateCurrencySymbol { get; private set; }
        public string NotificationMessage => $"{Resources.NegotiatedRateNoteProcessingDuration} {Resources.NegotiatedRateNoteFees}";

        public ICommand CloseCommand { get; }
        public ICommand ApplyRateCommand { get; }

        internal NegotiatedRateDetail Detail { get; private set; }

        public NegotiatedRateViewModel(IMvxNavigationService navigationService)
        {
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();
            ExchangeRate = new FormField();
            ExchangeRate.AddValidation(new FormFieldValidationRequired(Resources.NegotiatedRateRequiredMessage));
            ExchangeRate.AddValidation(new FormFieldValidationPositiveAmount(Resources.NegotiatedRateRequiredMessage));
            ReferenceNumber = new FormField();
            ReferenceNumber.AddValidation(new FormFieldValidationRequired(Resources.NegotiatedRateReferenceNumbereRequiredMessage));
            Form.AddField(ExchangeRate);
            Form.AddField(ReferenceNumber);

            CloseCommand = new CommandClose(this, navigationService);
            ApplyRateCommand = new CommandApplyRate(this, navigationService);
        }

        /// <summary>
        /// Starts from the rate applied before, else from the bank's.
        /// </summary>
        public override void Prepare(ParameterInternationalPayment parameter)
        {
            Detail = parameter.NegotiatedRateDetail;
            DestinationCurrencySymbol = Detail.DestinationCurrency.ToString();
            ExchangeRateCurrencySymbol = Detail.CurrentRate.Code.ToString();
            ExchangeRate.SetValueSafe((Detail.EnteredNegotiatedRate ?? Detail.CurrentRate).Amount.ToString());
            ReferenceNumber.SetValueSafe(Detail.EnteredNegotiatedRateReference);
        }
    }
}
