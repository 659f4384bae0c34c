/*
 * Backs the domestic transfer form: it owns a Form holding the fields to be filled, starting with
 * the source account and amount and growing as the transfer demands. Prepare reads the shared
 * transfer parameter to build the invoice header, the account picker, the limit prompt, any
 * currency field and the reference field. Choosing a source account fires
 * OperationSelectFromAccount, which refreshes the controller and then calls back into this class
 * to redo the limit prompt and currencies and, for not-on-us transfers, add charge, payment reason
 * and sender-receiver fields. The controller's selected transfer is the source of all currency,
 * limit and requirement data.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.Instrumentation;
using Obsato.DotNetStandard.ViewModel;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.Model;
using LorvoVio.Model.Customisation;
using LorvoVio.Model.Internals;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.MIPSTariffDetails;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using CommandClose = LorvoVio.ViewModel.Shared.CommandClose;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form
{
    public class FormViewModel : MvxNavigationViewModel<ParameterDomesticTransfer>
    {
        /// <summary>
        /// Exists only while the transfer offers more than one currency; it is null otherwise.
        /// </summary>
        private FormField _currency;
        private string _transferAmountCurrencySymbol;
        private bool _isTransactionDetailsAvailable;
        private FormField _charge;
        private FormField _paymentReason;
        private FormField _remittance1;
        private FormField _remittance2;
        private FormField _remittance3;
        private FormField _senderReceiver;
        private FormField _senderReceiver1;
        private FormField _senderReceiver2;
        private bool _shouldShowIPSCheckBox;
        private bool _checkBoxChecked;
        private string _transactionLimitText;
        private ICommand _chooseNotOnUsTransferPaymentReasonCommand;
        private ICommand _chooseNotOnUsTransferChargeCommand;
        private ICommand _chooseNotOnUsTransferSenderReceiverCommand;
        private ICommand _instantPaymentChargesDetailsCommand;
        private ICommand _fromAccountCommand;
        /// <summary>
        /// Set only through SetTransferCurrency, which also updates the symbol shown next to the
        /// amount.
        /// </summary>
        private CurrencyCode _transferCurrencyCode;
        internal CurrencyCode TransferCurrencyCode => _transferCurrencyCode;
        private readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// Collects every field added below, so fields join it as the selected transfer's
        /// requirements become known.
        /// </summary>
        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }
        public FormField FromAccount { get; }

        public FormField Currency
        {
            get => _currency;
            private set => SetProperty(ref _currency, value);
        }

        public string TransferAmountCurrencySymbol
        {
            get => _transferAmountCurrencySymbol;
            set => SetProperty(ref _transferAmountCurrencySymbol, value);
        }

        public FormField Amount { get; }

        public FormField Reference { get; private set; }
        /// <summary>
        /// Becomes true only once a not-on-us transfer has had its source account processed.
        /// </summary>
        public bool IsTransactionDetailsAvailable
        {
            get => _isTransactionDetailsAvailable;
            set => SetProperty(ref _isTransactionDetailsAvailable, value);
        }
        public FormField Charge
        {
            get => _charge;
            private set => SetProperty(ref _charge, value);
        }

        public FormField PaymentReason
        {
            get => _paymentReason;
            set => SetProperty(ref _paymentReason, value);
        }

        public FormField Remittance1
        {
            get => _remittance1;
            private set => SetProperty(ref _remittance1, value);
        }

        public FormField Remittance2
        {
            get => _remittance2;
            private set => SetProperty(ref _remittance2, value);
        }

        public FormField Remittance3
        {
            get => _remittance3;
            private set => SetProperty(ref _remittance3, value);
        }

        public FormField SenderReceiver
        {
            get => _senderReceiver;
            private set => SetProperty(ref _senderReceiver, value);
        }

        public FormField SenderReceiver1
        {
            get => _senderReceiver1;
            private set => SetProperty(ref _senderReceiver1, value);
        }

        public FormField SenderReceiver2
        {
            get => _senderReceiver2;
            private set => SetProperty(ref _senderReceiver2, value);
        }

        /// <summary>
        /// Set by ShowMIPSTransactionCheckBox, and only when the transfer carries instant payment
        /// details; otherwise it keeps its last value.
        /// </summary>
        public bool ShouldShowIPSCheckBox
        {
            get => _shouldShowIPSCheckBox;
            set => SetProperty(ref _shouldShowIPSCheckBox, value);
        }

        public bool CheckBoxChecked
        {
            get => _checkBoxChecked;
            set => SetProperty(ref _checkBoxChecked, value);
        }

        public string TransactionLimitText
        {
            get => _transactionLimitText;
            set => SetProperty(ref _transactionLimitText, value);
        }

        public ParameterDomesticTransfer Parameter { get; private set; }
        /// <summary>
        /// Built from the instant payment charges when instant payment details are present; null
        /// until then.
        /// </summary>
        public ParameterShowTariffInformation ParameterTariffDetails { get; private set; }

        public Invoice Invoice { get; set; }
        public ICommand RecipientCommand { get; }

        public ICommand FromAccountCommand
        {
            get => _fromAccountCommand;
            set
            {
                SetProperty(ref _fromAccountCommand, value); 
            }
        }

        public ICommand SelectTransferCurrencyCommand { get; }
        public ICommand ContinueCommand { get; }

        public ICommand ChooseNotOnUsTransferPaymentReasonCommand
        {
            get => _chooseNotOnUsTransferPaymentReasonCommand;
            set => SetProperty(ref _chooseNotOnUsTransferPaymentReasonCommand, value);
        }

        public ICommand ChooseNotOnUsTransferChargeCommand
        {
            get => _chooseNotOnUsTransferChargeCommand;
            set => SetProperty(ref _chooseNotOnUsTransferChargeCommand, value);
        }

        public ICommand ChooseNotOnUsTransferSenderReceiverCommand
        {
            get => _chooseNotOnUsTransferSenderReceiverCommand;
            set => SetProperty(ref _chooseNotOnUsTransferSenderReceiverCommand, value);
        }

        public ICommand InstantPaymentChargesDetailsCommand
        {
            get => _instantPaymentChargesDetailsCommand;
            set => SetProperty(ref _instantPaymentChargesDetailsCommand, value);
        }

        /// <summary>
        /// Loaded in Prepare only for not-on-us transfers and left null for on-us ones; its readers
        /// are called only on the not-on-us path.
        /// </summary>
        internal CountryCustomisationDomesticTransferNotOnUsForm NotOnUsFormCustomisation { get; private set; }

        /// <summary>
        /// Source account and amount are the only fields every transfer has, so they are added to
        /// the Form at construction; the rest come from Prepare or from account selection.
        /// </summary>
        public FormViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService)
            : base(loggerFactory, navigationService)
        {
            _navigationService = navigationService;
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();

            FromAccount = new FormField();
            FromAccount.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FromAccountRequiredMessage));

            Amount = FormFieldGenerator.GenerateAmountFormField();

            Form.AddField(FromAccount);
            Form.AddField(Amount);

            IsTransactionDetailsAvailable = false;

            // Any change to the account field's Value starts the account selection work, so this
            // subscription has to exist before a value can be chosen.
            FromAccount.PropertyChanged += OnFromAccountChanged;

            RecipientCommand = new CommandClose(this, navigationService);
            SelectTransferCurrencyCommand = new CommandSelectTransferCurrency(this, navigationService);
            ContinueCommand = new CommandContinue(this, navigationService);
            InstantPaymentChargesDetailsCommand = new CommandTariffDetails(this, navigationService);
        }

        public override void Prepare(ParameterDomesticTransfer parameter)
        {
            Parameter = parameter;

            // The selected transfer's recipient, rendered as text, names the invoice header.
            var recipientName = Parameter.TransferController.SelectedTransfer.Recipient.ToString();
            Invoice = InvoiceCreator.Create(recipientName, TransactionsViewModelResources.FormRecipientLabelDomesticTransfer ?? "");

            // The picker is given the FromAccount field and the controller's list of source
            // accounts.
            FromAccountCommand = new CommandSelectAccount(FromAccount, parameter.TransferController.ListFromAccounts(),
                NavigationService);

            // The prompt reflects whatever limit the transfer has before any account is chosen; it
            // is redone after each account selection.
            ShowDailyTransactionLimit();

            // The check avoids the exception ProcessAvailableCurrencies throws on an empty list;
            // with no currencies yet, currency setup waits until an account is selected.
            if (Parameter.TransferController.SelectedTransfer.AvailableCurrencies.Count > 0)
            {
                //Proper setup happens in ProcessAvailableCurrencies function.
                //These are only setup to ensure notifications are attached if required.
                ProcessAvailableCurrencies();
            }

            // On-us transfers take their reference settings straight from the country
            // customisation; not-on-us transfers first look up a customisation for the transaction
            // type and keep it for later steps.
            if (parameter.TransferController.TransferType == TransferDomesticOnceOffType.OnUs)
            {
                Reference = FormFieldGenerator.GenerateTransactionReference(Model.StateModel.CountryCustomisation.DomesticTransferOnUsReference,
                    Model.StateModel.CountryCustomisation.DomesticTransferOnUsReferenceMaximumLength);
            }
            else
            {
                NotOnUsFormCustomisation = Model.StateModel.CountryCustomisation
                    .GetDomesticTransferNotOnUsFormCustomisation(parameter.TransferController.TransactionType);

                Reference = FormFieldGenerator.GenerateTransactionReference(NotOnUsFormCustomisation.DomesticTransferNotOnUsReference,
                    NotOnUsFormCustomisation.DomesticTransferNotOnUsReferenceMaximumLength);
            }

            // Reference is added to the Form only when a field was generated.
            if (Reference != null)
            {
                Form.AddField(Reference);
            }
        }

        /// <summary>
        /// Stores the code and shows its text form as the amount's currency symbol.
        /// </summary>
        public void SetTransferCurrency(CurrencyCode currency)
        {
            _transferCurrencyCode = currency;
            TransferAmountCurrencySymbol = _transferCurrencyCode.ToString();
        }

        /// <summary>
        /// Matches the currency setup to the selected transfer's list: none is an error, exactly
        /// one is applied directly with no field, and two or more need a required Currency field
        /// for the user to choose from. For example, going from two currencies to one removes the
        /// Currency field and sets the transfer currency to the remaining code, while going from
        /// one to two adds the field with nothing selected and leaves the transfer currency unset
        /// here.
        /// </summary>
        public void ProcessAvailableCurrencies()
        {
            if (Parameter.TransferController.SelectedTransfer.AvailableCurrencies.Count == 0)
            {
                // An empty currency list is treated as a technical fault, which is why Prepare
                // checks the count first.
                throw new TechnicalException(this.GetCodeContext(), null, "No currencies specified for the domestic transfer");
            }

            if (Parameter.TransferController.SelectedTransfer.AvailableCurrencies.Count == 1)
            {
                //Remove the transfer currency if exists
                //Note: During testing this case cannot happen, however to ensure no memory leaks
                //this code is here to detach property changed handlers.
                if (Currency != null)
                {
                    Form.RemoveField(Currency);
                    Currency = null;
                }

                SetTransferCurrency(Parameter.TransferController.SelectedTransfer.AvailableCurrencies[0]);
            }
            else
            {
                // The field is created once and kept across calls, so an earlier choice can
                // survive if the new list still offers it.
                if (Currency == null)
                {
                    Currency = new FormField();
                    Currency.AddValidation(new FormFieldValidationRequired(TransactionDomesticTransfer.FormTransferCurrencyRequired));
                    Form.AddField(Currency);
                }
            }

            // Runs last so that a selection left over from a previous account is checked against
            // the new list.
            ResetSelectedCurrencyIfNotAvailable();
        }

        /// <summary>
        /// The isCurrencyMur flag only decides the checkbox's visibility; tariff data and limit
        /// text are set whenever instant payment details exist, and nothing changes when they are
        /// absent.
        /// </summary>
        public void ShowMIPSTransactionCheckBox(bool isCurrencyMur)
        {
            if (Parameter.TransferController.SelectedTransfer.InstantPaymentDetails != null)
            {
                var ipsCharges = Parameter.TransferController.SelectedTransfer.InstantPaymentDetails.InstantPaymentCharges;
                ParameterTariffDetails = new ParameterShowTariffInformation(ipsCharges);
                ShouldShowIPSCheckBox = isCurrencyMur;
                TransactionLimitText = Parameter.TransferController.SelectedTransfer.InstantPaymentDetails.InstantPaymentTransactionLimit;
            }
        }

        internal void ShowDailyTransactionLimit()
        {
            if (Parameter.TransferController.SelectedTransfer.TransactionLimit != null)
            {
                // The prompt is formatted with the limit's own currency code and amount.
                Amount.Prompt = String.Format(ViewModelResources.TransactionLimitText, CultureAwareFormatter.FormatCurrency(Parameter.TransferController.SelectedTransfer.TransactionLimit.Code, Parameter.TransferController.SelectedTransfer.TransactionLimit.Amount));
            }
            else
            {
                // With no limit, the prompt is cleared so that a previous account's limit does not
                // linger.
                Amount.Prompt = string.Empty;
            }

        }

        /// <summary>
        /// Adds a required Charge field and its picker command only when the selected transfer asks
        /// for a charge description.
        /// </summary>
        internal void CreateChargeDescriptionEntryIfRequired()
        {
            //Is Charge Description Required
            if (Parameter.TransferController.SelectedTransfer.IsChargeDescriptionRequired)
            {
                ChooseNotOnUsTransferChargeCommand = new CommandChooseCharge(this, _navigationService);
                Charge = new FormField();
                Charge.AddValidation(new FormFieldValidationRequired(TransactionInternationalPayment.Resources.FormChargeRequiredMessage));
                Form.AddField(Charge);
            }
        }

        /// <summary>
        /// Adds the payment reason field and its picker when the transfer requires one; the three
        /// remittance lines follow only when the not-on-us customisation sets the payment reason
        /// mode to Remittance, so NotOnUsFormCustomisation must already be loaded.
        /// </summary>
        internal void CreatePaymentReasonEntryIfRequired()
        {
            //Is Payment Reason Required?
            if (Parameter.TransferController.SelectedTransfer.IsPaymentReasonRequired)
            {
                ChooseNotOnUsTransferPaymentReasonCommand = new CommandChoosePaymentReason(this, _navigationService);
                PaymentReason = new FormField();
                Form.AddField(PaymentReason);

                //Check If we required Remittance
                if (NotOnUsFormCustomisation.DomesticTransferNotOnPaymentReason == CountryCustomisationPaymentReason.Remittance)
                {
                    Remittance1 = new FormField();
                    Form.AddField(Remittance1);

                    Remittance2 = new FormField();
                    Form.AddField(Remittance2);

                    Remittance3 = new FormField();
                    Form.AddField(Remittance3);
                }
            }
        }

        /// <summary>
        /// When the transfer requires sender and receiver details, three fields are added, served
        /// by one picker command.
        /// </summary>
        internal void CreateSenderReceiverEntryIfRequired()
        {
            if (Parameter.TransferController.SelectedTransfer.IsSenderReceiveRequired)
            {
                ChooseNotOnUsTransferSenderReceiverCommand = new CommandChooseSenderReceiver(this, _navigationService);

                SenderReceiver = new FormField();
                Form.AddField(SenderReceiver);

                SenderReceiver1 = new FormField();
                Form.AddField(SenderReceiver1);

                SenderReceiver2 = new FormField();
                Form.AddField(SenderReceiver2);
            }
        }

        /// <summary>
        /// Property notifications other than Value are ignored; being async void, the handler runs
        /// the operation without the event raiser waiting for it.
        /// </summary>
        private async void OnFromAccountChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FormField.Value))
            {
                await new OperationSelectFromAccount(this) { ShowActivityIndicator = true }.ExecuteAsync();
            }
        }

        /// <summary>
        /// Clears the chosen currency when the newly loaded list no longer contains it, so the
        /// required validation asks for a fresh choice. For example, with A picked and a new list
        /// of B and C, the value becomes null; a value that is not a ListItem is left as it is.
        /// </summary>
        private void ResetSelectedCurrencyIfNotAvailable()
        {
            if (Currency != null)
            {
                if (Currency.Value is ListItem selectedItem)
                {
                    var selectedCurrencyCode = (CurrencyCode) selectedItem.Tag;
                    var isAvailable = Parameter.TransferController.SelectedTransfer.AvailableCurrencies.Any(currency => currency == selectedCurrencyCode);
                    if (!isAvailable)
                    {
                        Currency.Value = null;
                    }
                }
            }
        }
    }
}
