using System.ComponentModel;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.Recipient;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form
{
    /// <summary>
    /// The card payment form: the account to pay from, the amount (for one's own card chosen among
    /// the card's figures or entered) and a reference.
    /// </summary>
    public class FormViewModel : MvxNavigationViewModel<Model.Payment.Payment>
    {
        private string _currencySymbol;

        /// <summary>
        /// The card being paid, shown above the fields.
        /// </summary>
        public Invoice Invoice { get; private set; }

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; }

        public FormField FromAccount { get; }

        public FormField SelectedPaymentAmount { get; }

        public FormField Amount { get; }

        public FormField Reference { get; }

        public string CurrencySymbol
        {
            get => _currencySymbol;
            set => SetProperty(ref _currencySymbol, value);
        }

        public ICommand FromAccountCommand { get; private set; }

        /// <summary>
        /// Offers the card's figures; null (and the field hidden) unless one's own card is paid.
        /// </summary>
        public ICommand SelectPaymentAmountCommand { get; private set; }

        public ICommand ContinueCommand { get; }

        internal Model.Payment.Payment Payment { get; private set; }

        public FormViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            Form = new Obsato.DotNetStandard.ViewModel.Input.Form();

            FromAccount = new FormField(string.Empty);
            FromAccount.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FromAccountRequiredMessage));
            FromAccount.PropertyChanged += OnFromAccountPropertyChanged;

            SelectedPaymentAmount = new FormField(string.Empty);
            Amount = FormFieldGenerator.GenerateAmountFormField();
            Reference = new FormField(string.Empty);

            Form.AddField(FromAccount);
            Form.AddField(Amount);
            Form.AddField(Reference);

            ContinueCommand = new CommandContinue(this, navigationService);
        }

        public override void Prepare(Model.Payment.Payment parameter)
        {
            Payment = parameter;
            Invoice = InvoiceCreator.Create(UtilitiesRecipient.GenerateSingleLineSummary(parameter.SelectedRecipient), TransactionsViewModelResources.RecipientLabel);
            FromAccountCommand = new CommandSelectAccount(FromAccount, parameter.FromAccounts, NavigationService);

            // Only one's own card comes with its balances to choose the amount from.
            if (parameter.CreditCardPaymentDetails != null)
            {
                SelectedPaymentAmount.AddValidation(new FormFieldValidationRequired(Resources.SelectPaymentAmountRequiredMessage));
                Form.AddField(SelectedPaymentAmount);
                SelectPaymentAmountCommand = new CommandSelectPaymentAmount(this, NavigationService);
            }
        }

        /// <summary>
        /// The amount is in the currency of the account it is paid from.
        /// </summary>
        private void OnFromAccountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FormField.Value))
            {
                CurrencySymbol = (FromAccount.Value as ListItemAccount)?.Account.CurrencyCode.ToString() ?? string.Empty;
            }
        }
    }
}
