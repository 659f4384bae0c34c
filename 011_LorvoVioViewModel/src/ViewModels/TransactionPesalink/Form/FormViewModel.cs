/*
 * Drives the PesaLink transfer form. Two tabs pick the transfer type. Changing SelectedFilterIndex
 * maps the tab to that type, empties the fields and starts OperationInitialize again.
 * OperationInitialize asks the model to initiate a transfer of that type and then rebuilds the
 * source-account command from the model's accounts. CommandContinue and CommandSelectBank read and
 * write the same fields. The single Parameter made in the constructor carries the model through
 * review and success, and the review calls back into Execute through ITransactionsPesalink.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Pesalink;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.ContactSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Success;
using LorvoVio.Presentation.InputForm;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form
{
    /// <summary>
    /// Sends money with PesaLink to a mobile number (first verified, which gives the banks its
    /// accounts are at) or to an account number at a bank.
    /// </summary>
    [MenuNavigation("FT_PESALINK")]
    public class FormViewModel : MvxNavigationViewModel, ITransactionsPesalink
    {
        /// <summary>
        /// 0 is the mobile tab and any other value is the account tab, in the order of
        /// TabFilterTitles.
        /// </summary>
        private int _selectedFilterIndex;
        /// <summary>
        /// Starts on the mobile number, which matches index 0.
        /// </summary>
        private PesalinkTransactionType _pesalinkTransactionType = PesalinkTransactionType.CellphoneNumber;
        private bool _phoneNumberValid;
        private string _currencySymbol = string.Empty;
        private string _buttonTitleText;
        private ICommand _chooseFromAccountCommand;

        /// <summary>
        /// The tabs in the order of SelectedFilterIndex: mobile number, then account number.
        /// </summary>
        public List<string> TabFilterTitles { get; } = new List<string> { Resources.FormTabCellphoneNumber, Resources.FormTabAccountNumber };

        public int SelectedFilterIndex
        {
            get => _selectedFilterIndex;
            set
            {
                // SetProperty returns false for an unchanged value, so tapping the tab already
                // selected neither empties the form nor initiates again.
                if (SetProperty(ref _selectedFilterIndex, value))
                {
                    PesalinkTransactionType = value == 0 ? PesalinkTransactionType.CellphoneNumber : PesalinkTransactionType.AccountNumber;
                    InitializeInputFields();
                    // The task is discarded because a setter cannot await. The form is usable
                    // before initiation ends, and ChooseFromAccountCommand keeps its previous
                    // instance until the operation replaces it.
                    _ = new OperationInitialize(this).ExecuteAsync();
                }
            }
        }

        public PesalinkTransactionType PesalinkTransactionType
        {
            get => _pesalinkTransactionType;
            // The type is set only through SelectedFilterIndex, so the tab and the type stay in
            // step.
            private set => SetProperty(ref _pesalinkTransactionType, value);
        }

        public FormField CellphoneNumber { get; }
        public FormField AccountNumber { get; }
        public FormField Bank { get; }
        public FormField FromAccount { get; }
        public FormField Amount { get; }
        public FormField PaymentReason { get; }

        /// <summary>
        /// True once the mobile number is verified, and always for an account number: the bank,
        /// account, amount and reason are then shown.
        /// </summary>
        public bool PhoneNumberValid
        {
            get => _phoneNumberValid;
            set => SetProperty(ref _phoneNumberValid, value);
        }

        public string CurrencySymbol
        {
            get => _currencySymbol;
            set => SetProperty(ref _currencySymbol, value);
        }

        public string ButtonTitleText
        {
            get => _buttonTitleText;
            set => SetProperty(ref _buttonTitleText, value);
        }

        public ICommand SelectContactCommand { get; }
        public ICommand CommandBank { get; }

        public ICommand ChooseFromAccountCommand
        {
            get => _chooseFromAccountCommand;
            private set => SetProperty(ref _chooseFromAccountCommand, value);
        }

        public ICommand ContinueCommand { get; }

        internal ParameterPesalinkTransaction Parameter { get; }

        public FormViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            // One Parameter and one model exist per form instance; a tab switch initiates the same
            // model again instead of making a new one.
            Parameter = new ParameterPesalinkTransaction(new PesalinkTransaction(), this);

            CellphoneNumber = new FormField(string.Empty);
            CellphoneNumber.AddValidation(new FormFieldValidationRequired(Resources.FormCellphoneNumberRequiredMessage));
            AccountNumber = new FormField(string.Empty);
            AccountNumber.AddValidation(new FormFieldValidationRequired(Resources.FormAccountNumberRequiredMessage));
            Bank = new FormField(string.Empty);
            Bank.AddValidation(new FormFieldValidationRequired(Resources.FormBankRequiredMessage));
            FromAccount = new FormField(string.Empty);
            FromAccount.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FromAccountRequiredMessage));
            Amount = FormFieldGenerator.GenerateAmountFormField();
            // No validation is added, so an empty payment reason is accepted.
            PaymentReason = new FormField(string.Empty);
            // Keeps CurrencySymbol in step with the chosen account, including when
            // InitializeInputFields empties the field and the symbol becomes empty.
            FromAccount.PropertyChanged += OnFromAccountPropertyChanged;

            SelectContactCommand = new CommandNavigate(async () =>
            {
                var number = await navigationService.Navigate<ContactsViewModel, InputFormField, string>(null);
                // A cancelled or blank pick is ignored. So is any pick once verification has
                // disabled the field, so a verified number cannot be swapped afterwards.
                if (!string.IsNullOrWhiteSpace(number) && CellphoneNumber.IsEnabled)
                {
                    CellphoneNumber.Value = number;
                }
            });
            CommandBank = new CommandSelectBank(this, navigationService);
            ContinueCommand = new CommandContinue(this, navigationService);
            // Puts the form in the mobile tab's starting state: PhoneNumberValid is false and the
            // button shows the verify text.
            InitializeInputFields();
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // Initiates the transfer for the starting type; SelectedFilterIndex repeats this on
            // each tab change.
            await new OperationInitialize(this).ExecuteAsync();
        }

        /// <summary>
        /// Empties the fields for the chosen tab; a mobile number is verified before the rest is
        /// asked for.
        /// </summary>
        public void InitializeInputFields()
        {
            // Re-enables the number that an earlier verification disabled.
            CellphoneNumber.IsEnabled = true;
            foreach (var field in new[] { CellphoneNumber, AccountNumber, Bank, FromAccount, Amount, PaymentReason })
            {
                field.Value = string.Empty;
                field.Reset();
            }

            // The account tab needs no verification, so it starts with the full form shown and the
            // continue text.
            PhoneNumberValid = PesalinkTransactionType == PesalinkTransactionType.AccountNumber;
            ButtonTitleText = PhoneNumberValid ? Resources.FormContinueButtonText : Resources.FormVerifyButtonText;
        }

        /// <summary>
        /// Runs the validated transfer, then shows its success.
        /// </summary>
        public async Task Execute()
        {
            // Called by the review's make-payment command through ITransactionsPesalink; on a
            // false result no navigation happens and the customer stays on the review.
            if (await Parameter.Model.Execute())
            {
                await NavigationService.Navigate<SuccessViewModel, ParameterPesalinkTransaction>(Parameter);
            }
        }

        private void OnFromAccountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FormField.Value))
            {
                // The chosen account's currency code as text; an emptied field or a value that is
                // not a ListItemAccount gives an empty symbol.
                CurrencySymbol = (FromAccount.Value as ListItemAccount)?.Account.CurrencyCode.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Starts the transfer of the chosen type: the accounts to pay from, and for an account
        /// number the banks to choose from.
        /// </summary>
        private class OperationInitialize : OperationBaseAsynchronous
        {
            private readonly FormViewModel _viewModel;

            public OperationInitialize(FormViewModel viewModel)
            {
                _viewModel = viewModel;
                ShowActivityIndicator = true;
            }

            public override async Task ExecuteImplementationAsync()
            {
                var model = _viewModel.Parameter.Model;
                // The view model's enum is converted through its integer value, so both enums must
                // keep the same numbering.
                await model.InitiatePesalinkTransaction((Model.Pesalink.PesalinkTransactionType)(int)_viewModel.PesalinkTransactionType);
                // Rebuilt after each initiation so the selector offers model.SourceAccounts as
                // they stand once initiation has finished.
                _viewModel.ChooseFromAccountCommand = new CommandSelectAccount(_viewModel.FromAccount, model.SourceAccounts, _viewModel.NavigationService);
            }
        }
    }
}
