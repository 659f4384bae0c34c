/*
 * Builds the airtime purchase form from the ParameterBuyAirtime it is prepared with: a required
 * from-account field registered with Form, an amount set up by BillAmountCreator, and a one-line
 * summary of the selected recipient as the Invoice. The constructor creates the field and its
 * listener, and Prepare then fills everything that needs the parameter. PageTitle, Payment and
 * FromAccountCommand therefore work only after Prepare. When FromAccountCommand sets
 * FromAccount.Value, the listener copies that account's currency into the amount.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using LorvoVio.Model.Payment.ProductInformation;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Biller;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Form
{
    /// <summary>
    /// The purchase form: who the airtime is for, the account to pay from and the amount, which
    /// the bank checks before the review.
    /// </summary>
    public class FormViewModel : MvxViewModel<ParameterBuyAirtime>, IDataBundleBillerViewModel
    {
        private readonly IMvxNavigationService _navigationService;

        public string PageTitle => Parameter.FormTitle;

        public Invoice Invoice { get; private set; }

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();

        public FormField FromAccount { get; }

        /// <summary>
        /// Reads Parameter, so it is valid only after Prepare; it is false when the payment has no
        /// source accounts to choose from.
        /// </summary>
        public bool IsFromAccountEnabled => Payment.HasFromAccounts;

        public BillerAmountDataBundleViewModel BillerAmountDataBundle { get; set; }

        public IEnumerable<InputFormField> ReferenceFields { get; set; }

        public IPaymentProductInformation PaymentProductInformation { get; set; }

        public ITransactionAmount TransactionAmount { get; set; }

        public ICommand FromAccountCommand { get; private set; }

        public ICommand InputFormFieldTappedCommand { get; set; }

        public ICommand ContinueCommand { get; }

        internal ParameterBuyAirtime Parameter { get; private set; }

        internal Model.Payment.Payment Payment => Parameter.Payment;

        public FormViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            // Starts empty, so the required-field validation fails until an account is picked.
            FromAccount = new FormField(string.Empty);
            FromAccount.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FromAccountRequiredMessage));
            Form.AddField(FromAccount, false);
            // The handler uses BillerAmountDataBundle, which only Prepare creates, so Prepare must
            // run before any account is chosen.
            FromAccount.PropertyChanged += OnFromAccountPropertyChanged;
            ContinueCommand = new CommandContinue(this, navigationService);
        }

        public override void Prepare(ParameterBuyAirtime parameter)
        {
            Parameter = parameter;
            Invoice = InvoiceCreator.Create(UtilitiesRecipient.GenerateSingleLineSummary(parameter.Payment.SelectedRecipient), new StringsForAirtime().FormRecipientLabel);

            var billAmountCreator = new BillAmountCreator();
            // The creator gets this view model and the same Form that holds the account field.
            billAmountCreator.Create(this, Form, parameter.Payment);
            // Only the creator's BillerAmountViewModel is kept, as the AmountSource whose
            // CurrencyCode the account listener updates.
            BillerAmountDataBundle = new BillerAmountDataBundleViewModel { AmountSource = billAmountCreator.BillerAmountViewModel };

            // Built here, not in the constructor, because it needs the payment's FromAccounts; it
            // writes the chosen item into FromAccount.
            FromAccountCommand = new CommandSelectAccount(FromAccount, parameter.Payment.FromAccounts, _navigationService);
        }

        /// <summary>
        /// The amount is in the currency of the account chosen.
        /// </summary>
        private void OnFromAccountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to Value that holds a ListItemAccount counts. Other property changes,
            // or a value of another type such as the initial empty string, leave the currency
            // unchanged.
            if (e.PropertyName == nameof(FormField.Value) && FromAccount.Value is ListItemAccount listItemAccount)
            {
                BillerAmountDataBundle.AmountSource.CurrencyCode = listItemAccount.Account.CurrencyCode;
            }
        }
    }
}
