/*
 * Collects an international payment's details in two forms whose fields are all built in the
 * constructor. The constructor also decides, from the country customisation, whether the details
 * are a payment reason with remittance text or a single reference. Prepare keeps the
 * ParameterInternationalPayment shared with the other screens, clears any negotiated rate left on
 * it, and picks the account and next commands for a new or a saved beneficiary.
 * CheckNegotiatedRateEnabled loads the bank's rate for the chosen account and currency.
 * UpdatedNegotiatedRateDetail applies a negotiated rate. Both store the rate detail on the
 * parameter, from which UpdateConvertedAmount reprices the amount after every change.
 */
using System.ComponentModel;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    /// <summary>
    /// The payment's details for a saved or a new beneficiary: the account paid from
    /// (PayeePayerForm), then the currency, amount, charge and the details the country asks for
    /// (TransactionDetailForm), which open once the account is chosen. A foreign currency shows
    /// the bank's rate, against which a negotiated rate may be applied.
    /// </summary>
    public class FormViewModel : MvxNavigationViewModel<ParameterInternationalPayment>
    {
        private readonly IMvxNavigationService _navigationService;
        private string _currencySymbol;
        private bool _isTransactionDetailsAvailable;
        private bool _isNegotiatedRateDetailAvailable;
        private string _appliedNegotiatedRate;
        private string _negotiatedRateText;
        private ICommand _negotiatedRateCommand;
        private string _negotiatedRateConvertedAmount;

        public string Title => StateModel.CountryCustomisation.InternationalTransferPageTitle;

        /// <summary>
        /// The beneficiary paid, shown at the top.
        /// </summary>
        public Invoice Invoice { get; private set; }

        public Obsato.DotNetStandard.ViewModel.Input.Form PayeePayerForm { get; }
        public Obsato.DotNetStandard.ViewModel.Input.Form TransactionDetailForm { get; }

        public FormField FromAccount { get; }
        public FormField Currency { get; }
        public FormField Amount { get; }
        public FormField Charge { get; }

        /// <summary>
        /// Present when the country asks for a payment reason, with remittance information.
        /// </summary>
        public FormField PaymentReason { get; }
        public FormField Remittance { get; }

        /// <summary>
        /// Present when the country asks for a payment reference instead.
        /// </summary>
        public FormField Reference { get; }

        public string CurrencySymbol
        {
            get => _currencySymbol;
            set => SetProperty(ref _currencySymbol, value);
        }

        public bool IsTransactionDetailsAvailable
        {
            get => _isTransactionDetailsAvailable;
            set => SetProperty(ref _isTransactionDetailsAvailable, value);
        }

        public bool IsNegotiatedRateDetailAvailable
        {
            get => _isNegotiatedRateDetailAvailable;
            private set => SetProperty(ref _isNegotiatedRateDetailAvailable, value);
        }

        /// <summary>
        /// The rate the payment is converted at: the bank's, or the negotiated one once applied.
        /// </summary>
        public string AppliedNegotiatedRate
        {
            get => _appliedNegotiatedRate;
            private set => SetProperty(ref _appliedNegotiatedRate, value);
        }

        public string NegotiatedRateText
        {
            get => _negotiatedRateText;
            private set => SetProperty(ref _negotiatedRateText, value);
        }

        /// <summary>
        /// Null when the bank lets no rate be negotiated for this account and currency.
        /// </summary>
        public ICommand NegotiatedRateCommand
        {
            get => _negotiatedRateCommand;
            private set => SetProperty(ref _negotiatedRateCommand, value);
        }

        public string NegotiatedRateConvertedAmount
        {
            get => _negotiatedRateConvertedAmount;
            private set => SetProperty(ref _negotiatedRateConvertedAmount, value);
        }

        /// <summary>
        /// The negotiated rate applied, or null when the payment goes at the bank's rate.
        /// </summary>
        public Money CurrentNegotiatedRate => NegotiatedRateDetail?.EnteredNegotiatedRate;

        /// <summary>
        /// Read from the shared parameter, so it is null before Prepare and the negotiated rate
        /// screen sees the same detail object this form holds.
        /// </summary>
        public NegotiatedRateDetail NegotiatedRateDetail => Parameter?.NegotiatedRateDetail;

        public ICommand ChooseFromAccountCommand { get; private set; }
        public ICommand ChooseCurrencyCommand { get; }
        public ICommand ChooseInternationalTransferChargeCommand { get; }
        public ICommand ChooseInternationalTransferPaymentReasonCommand { get; }
        /// <summary>
        /// Set in Prepare, so it is null until the screen has its parameter.
        /// </summary>
        public CommandBaseActivityIndicatorAsync NextCommand { get; private set; }

        internal ParameterInternationalPayment Parameter { get; private set; }

        /// <summary>
        /// Every field is created here, before Prepare runs, so their validations apply whichever
        /// kind of beneficiary is paid.
        /// </summary>
        public FormViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            _navigationService = navigationService;
            PayeePayerForm = new Obsato.DotNetStandard.ViewModel.Input.Form();
            TransactionDetailForm = new Obsato.DotNetStandard.ViewModel.Input.Form();

            FromAccount = new FormField();
            FromAccount.AddValidation(new FormFieldValidationRequired(Resources.FormFromAccountRequiredMessage));
            PayeePayerForm.AddField(FromAccount);

            Currency = new FormField();
            Currency.AddValidation(new FormFieldValidationRequired(Resources.FormCurrencyRequiredMessage));
            Amount = FormFieldGenerator.GenerateAmountFormField();
            Charge = new FormField();
            Charge.AddValidation(new FormFieldValidationRequired(Resources.FormChargeRequiredMessage));
            TransactionDetailForm.AddField(Currency);
            TransactionDetailForm.AddField(Amount);
            TransactionDetailForm.AddField(Charge);

            // Exactly one branch runs. With PaymentReason, PaymentReason and Remittance exist and
            // Reference stays null; otherwise only Reference exists.
            var details = StateModel.CountryCustomisation.InternationalTransferDetails;
            var maximumLength = StateModel.CountryCustomisation.InternationalTransferDetailsMaximumLength;
            if (details == CountryCustomisationInternationalTransferDetails.PaymentReason)
            {
                PaymentReason = new FormField();
                PaymentReason.AddValidation(new FormFieldValidationRequired(Resources.FormPaymentReasonRequiredMessage));
                // Remittance is never required; it is only limited in length.
                Remittance = DetailField(false, maximumLength);
                TransactionDetailForm.AddField(PaymentReason);
                TransactionDetailForm.AddField(Remittance);
            }
            else
            {
                // The reference is required only for PaymentReferenceRequired; any other setting
                // gives an optional reference.
                Reference = DetailField(details == CountryCustomisationInternationalTransferDetails.PaymentReferenceRequired, maximumLength);
                TransactionDetailForm.AddField(Reference);
            }

            ChooseCurrencyCommand = new CommandChooseCurrency(this, navigationService);
            ChooseInternationalTransferChargeCommand = new CommandChooseCharge(this, navigationService);
            ChooseInternationalTransferPaymentReasonCommand = new CommandChoosePaymentReason(this, navigationService);
            // Amount belongs to this view model, so the handler lives as long as the view model
            // does.
            Amount.PropertyChanged += OnAmountChanged;
        }

        /// <summary>
        /// A saved beneficiary's currencies and charges come once the account is chosen; a new
        /// one's came with the transfer's start.
        /// </summary>
        public override void Prepare(ParameterInternationalPayment parameter)
        {
            Parameter = parameter;
            var transfer = parameter.InternationalTransfer;
            // Drops a negotiated rate left on the shared parameter by an earlier pass through this
            // form, so it cannot carry over to this payment.
            parameter.NegotiatedRateDetail = null;

            string recipientName;
            // A new beneficiary and a saved one differ only in their account and next commands and
            // in where the name comes from.
            if (parameter.TypeOfRecipient == RecipientType.New)
            {
                recipientName = parameter.RecipientNew.InternationalPaymentRecipientNewStep1.BeneficiaryName;
                ChooseFromAccountCommand = new CommandBeneficiaryNewFromAccount(this, FromAccount, transfer.FromAccountList, _navigationService);
                NextCommand = new CommandBeneficiaryNewNext(TransactionsViewModelResources.FormNextCommandLabel, this, _navigationService);
            }
            else
            {
                recipientName = parameter.Recipient.Name;
                ChooseFromAccountCommand = new CommandBeneficiaryFromAccount(this, FromAccount, transfer.FromAccountList, _navigationService);
                NextCommand = new CommandBeneficiaryNext(TransactionsViewModelResources.FormNextCommandLabel, this, _navigationService);
            }

            Invoice = InvoiceCreator.Create(recipientName, TransactionsViewModelResources.FormRecipientLabelTransfer);
        }

        /// <summary>
        /// Asks the bank for its rate when the chosen currency is not the account's, and offers to
        /// negotiate one when the bank allows it; any rate applied before is dropped.
        /// </summary>
        public async void CheckNegotiatedRateEnabled()
        {
            // The old rate is cleared before any await. UpdateConvertedAmount then sets the
            // converted amount to null, because CurrentNegotiatedRate is now null. Being async
            // void, the method returns to its caller at the first await, and the caller cannot
            // await it.
            Parameter.NegotiatedRateDetail = null;
            IsNegotiatedRateDetailAvailable = false;
            NegotiatedRateCommand = null;
            UpdateConvertedAmount();

            var account = (FromAccount.Value as ListItemAccount)?.Account;
            // Stops with no rate when no account is chosen, when the currency item carries no
            // CurrencyCode, or when it matches the account's, e.g. a USD account paying in USD.
            if (account == null || !((Currency.Value as ListItem)?.Tag is CurrencyCode currency) || currency == account.CurrencyCode)
            {
                return;
            }

            var detail = new NegotiatedRateDetail();
            await new OperationLoadNegotiatedRate(detail, account, currency).ExecuteAsync();
            // When the bank gives no current rate, nothing is shown and the parameter keeps no
            // detail.
            if (detail.CurrentRate == null)
            {
                return;
            }

            // Stored on the parameter first, so the negotiated rate screen can start from this
            // detail's CurrentRate.
            Parameter.NegotiatedRateDetail = detail;
            // The bank's rate is shown without the negotiated-rate prefix that
            // UpdatedNegotiatedRateDetail adds.
            AppliedNegotiatedRate = UtilitiesString.FormatForexRateLabel(currency, detail.CurrentRate);
            NegotiatedRateText = Resources.NegotiatedRateEnterRateButtonText;
            // The customer may open the negotiated rate screen only when the bank marks the rate
            // as editable; otherwise the command stays null.
            NegotiatedRateCommand = detail.IsRateEditable ? new CommandNegotiatedRate(this, _navigationService) : null;
            // Made visible last, once the rate text and command are in place.
            IsNegotiatedRateDetailAvailable = true;
        }

        /// <summary>
        /// Applies the rate the negotiated rate screen returned.
        /// </summary>
        public void UpdatedNegotiatedRateDetail(NegotiatedRateDetail negotiatedRateDetail)
        {
            // The detail is dereferenced, so it must not be null. Its EnteredNegotiatedRate
            // becomes CurrentNegotiatedRate, which UpdateConvertedAmount then uses.
            Parameter.NegotiatedRateDetail = negotiatedRateDetail;
            AppliedNegotiatedRate = $"{Resources.NegotiatedRateLable}: {UtilitiesString.FormatForexRateLabel(negotiatedRateDetail.DestinationCurrency, negotiatedRateDetail.EnteredNegotiatedRate)}";
            NegotiatedRateText = Resources.NegotiatedRateEditNegotiatedRateButtonText;
            UpdateConvertedAmount();
        }

        /// <summary>
        /// A maximumLength of zero or less adds no length check. With 35, entries longer than 35
        /// characters fail, with the message formatted with 35.
        /// </summary>
        private static FormField DetailField(bool required, int maximumLength)
        {
            var field = new FormField();
            if (required)
            {
                field.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FormReferenceRequiredMessage));
            }

            if (maximumLength > 0)
            {
                field.AddValidation(new FormFieldValidationCharactersMaximum(maximumLength, string.Format(ViewModelResources.MaximumCharactersMessage, maximumLength)));
            }

            return field;
        }

        private void OnAmountChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the amount's Value reprice it; other property notifications from the
            // field are ignored.
            if (e.PropertyName == nameof(FormField.Value))
            {
                UpdateConvertedAmount();
            }
        }

        /// <summary>
        /// The amount at the negotiated rate, in the account's currency; null without one.
        /// </summary>
        private void UpdateConvertedAmount()
        {
            // The entered amount is parsed with the current culture and multiplied by the
            // negotiated rate, in the rate's currency. For example, 100 at a rate of 45.50 gives
            // 4550.00. An empty or unparsable amount, or no negotiated rate (the bank's rate
            // alone), gives null.
            var rate = CurrentNegotiatedRate;
            NegotiatedRateConvertedAmount = rate != null && decimal.TryParse(Amount.GetValueAsString(), out var amount)
                ? $"{Resources.NegotiatedRateConvertedAmountLabel}: {CultureAwareFormatter.FormatCurrency(new Money(rate.Code, amount * rate.Amount))}"
                : null;
        }
    }
}
