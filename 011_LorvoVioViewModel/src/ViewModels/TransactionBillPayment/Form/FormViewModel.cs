/*
 * Holds the state for the bill payment entry form and connects the helpers that fill it. The
 * constructor creates the form with a required source account field. Prepare takes the navigation
 * parameter, builds the invoice summary, and runs the amount, data bundle and reference helpers,
 * each of which may set the amount source, product information or reference fields on this view
 * model. It then creates the account and continue commands. Changes to the source account set the
 * currency of the amount input.
 */
using System.ComponentModel;
using System.Windows.Input;
using LorvoVio.Presentation.Biller;
using LorvoVio.Presentation.InputForm;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.Shared.ViewModels;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using LorvoVio.Model.Payment.ProductInformation;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form.DataBundle;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    /// <summary>
    /// Form view model for bill payment; it also serves as the IDataBundleBillerViewModel that the
    /// helpers write into.
    /// </summary>
    public class FormViewModel : MvxNavigationViewModel<ParameterBillPayment>, IDataBundleBillerViewModel
    {        
        private Invoice _invoice;

        #region Properties

        public string PageTitle => Parameter.Title;

        public Invoice Invoice
        {
            get { return _invoice; }
            set { SetProperty(ref _invoice, value); }
        }

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }

        public Obsato.DotNetStandard.ViewModel.Input.FormField FromAccount { get; }

        public BillerAmountDataBundleViewModel BillerAmountDataBundle { get; set; }
        
        public IEnumerable<InputFormField> ReferenceFields { get; set; }

        /// <summary>
        /// Set by the data bundle or reference helpers during Prepare; when both apply, the later
        /// assignment from the reference helper is the one kept.
        /// </summary>
        public IPaymentProductInformation PaymentProductInformation { get; set; }
        /// <summary>
        /// Amount source the continue command reads.
        /// </summary>
        public ITransactionAmount TransactionAmount { get; set; }

        #endregion

        public ICommand RecipientCommand { get; }

        public ICommand FromAccountCommand { get; private set; }

        public ICommand ContinueCommand { get; private set; }

        public ICommand InputFormFieldTappedCommand { get; set; }

        #region Properties

        /// <summary>
        /// Shortcut to the payment carried in the navigation parameter.
        /// </summary>
        internal Model.Payment.Payment Payment => Parameter.Payment;

        internal ParameterBillPayment Parameter { get; private set; }

        #endregion

        /// <summary>
        /// Only the source account field exists at this point; the other fields are added to the
        /// same form in Prepare.
        /// </summary>
        public FormViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();

            // From account
            FromAccount = new Obsato.DotNetStandard.ViewModel.Input.FormField(string.Empty);
            FromAccount.AddValidation(
                new Obsato.DotNetStandard.ViewModel.Input.FormFieldValidationRequired(
                    TransactionsViewModelResources.FromAccountRequiredMessage));
            // Required field, so the form cannot be valid until an account is chosen.
            Form.AddField(FromAccount, false);

            // Keeps the amount input's currency in step with the chosen account.
            FromAccount.PropertyChanged += OnFromAccountPropertyChanged;
            RecipientCommand = new CommandClose(this, navigationService);
        }

        /// <summary>
        /// Must run before the view is used, since every command except RecipientCommand, and the
        /// invoice, are created here.
        /// </summary>
        public override void Prepare(ParameterBillPayment parameter)
        {
            base.Prepare();

            // Stored first because Payment and PageTitle read from it.
            Parameter = parameter;

            var recipient = parameter.Payment.GetRecipient<RecipientDetailed>();
            var payeePresentment = recipient.Payee as PayeePresentment;
            // Presentment payees that are not data bundle billers get the full invoice; all other
            // recipients get a one-line summary headed with the pay-biller label, or an empty
            // label if that resource is null.
            if (payeePresentment != null && !payeePresentment.IsDataBundleBiller)
                Invoice = InvoiceCreator.Create(recipient);
            else
            {
                var singleLine = UtilitiesRecipient.GenerateSingleLineSummary(Payment.SelectedRecipient);
                Invoice = InvoiceCreator.Create(singleLine, TransactionsViewModelResources.FormRecipientLabelPayBiller ?? "");
            }

            // The amount helper and the bundle orchestrator each add their own fields to this
            // form, so a single validation covers all of them.
            var billAmountCreator = new BillAmountCreator();
            billAmountCreator.Create(this, Form, parameter.Payment);

            var dataBundleOrchesrator = new DataBundleOrchestrator();
            dataBundleOrchesrator.Create(this, NavigationService, recipient as RecipientDetailed, Form);

            // Runs after the orchestrator, so its product information replaces the bundle one when
            // the payee has presentment references.
            new PayeeReferencesCreator().Create(this, NavigationService,
                recipient as RecipientDetailed, parameter.Payment.RecipientType);

            FromAccountCommand = new CommandSelectAccount(FromAccount, parameter.Payment.FromAccounts, NavigationService);

            ContinueCommand = new CommandContinue(this, NavigationService);

            // Combines the bundle and amount view models for the view; either source may be null
            // when its helper did not apply.
            BillerAmountDataBundle = new BillerAmountDataBundleViewModel
            {
                DataBundleSource = dataBundleOrchesrator.BillerDataBundleViewModel,
                AmountSource = billAmountCreator.BillerAmountViewModel
            };
        }

        /// <summary>
        /// Reacts only to Value changes. An account item gives its currency to the amount input,
        /// and any other value, including a cleared field, sets CurrencyCode.None.
        /// </summary>
        private void OnFromAccountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                /* Collect value of ListItemAccount */
                if (BillerAmountDataBundle.AmountSource != null)
                {
                    if (FromAccount.Value is ListItemAccount listItemAccount)
                    {
                        BillerAmountDataBundle.AmountSource.CurrencyCode = listItemAccount.Account.CurrencyCode;
                    }
                    else
                    {
                        BillerAmountDataBundle.AmountSource.CurrencyCode = Obsato.DotNetStandard.DataTypes.CurrencyCode.None;
                    }
                }
            }
        }
    }
}
