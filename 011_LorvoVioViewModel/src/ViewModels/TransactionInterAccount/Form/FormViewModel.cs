/*
 * Backs the inter-account transfer form. It holds four validated fields in one Form: from account,
 * to account, amount and reference. The reference rules depend on country customisation.
 * Initialize loads the transfer model and only then builds the two account picker commands from
 * its account lists. A change to the destination account updates the displayed currency symbol.
 * NextCommand validates the form and moves on to the review screen.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.InterAccountTransfer;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Microsoft.Extensions.Logging;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using System.ComponentModel;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Form
{
    /// <summary>
    /// The inter account transfer form
    /// </summary>
    [MenuNavigation("FT_OAC")]
    [MenuNavigation("BB_TRANSFER")]
    public class FormViewModel : MvxNavigationViewModel
    {
        /// <summary>
        /// Currency code of the chosen destination account, or empty when none is chosen.
        /// </summary>
        private string _currencySymbol;
        /// <summary>
        /// Both choose commands stay null until Initialize creates them; their private setters
        /// raise change notification so bindings pick them up then.
        /// </summary>
        private ICommand _chooseFromAccountCommand;
        private ICommand _chooseToAccountCommand;

        /// <summary>
        /// 
        /// </summary>
        public Obsato.DotNetStandard.ViewModel.Input.Form TransferForm { get; }

        /// <summary>
        /// 
        /// </summary>
        public FormField FromAccount { get; }

        /// <summary>
        /// 
        /// </summary>
        public FormField ToAccount { get; }

        /// <summary>
        /// 
        /// </summary>
        public string CurrencySymbol
        {
            get => _currencySymbol;
            set => SetProperty(ref _currencySymbol, value);
        }

        /// <summary>
        /// 
        /// </summary>
        public FormField Amount { get; }

        /// <summary>
        /// 
        /// </summary>
        public FormField Reference { get; }

        /// <summary>
        /// 
        /// </summary>
        public ICommand ChooseFromAccountCommand
        {
            get => _chooseFromAccountCommand;
            private set => SetProperty(ref _chooseFromAccountCommand, value); 
        }

        /// <summary>
        /// 
        /// </summary>
        public ICommand ChooseToAccountCommand
        {
            get => _chooseToAccountCommand;
            private set => SetProperty(ref _chooseToAccountCommand, value); 
        }

        /// <summary>
        /// 
        /// </summary>
        public ICommand NextCommand { get; }

        /// <summary>
        /// Shared with the commands and operation; it carries the InterAccountTransfer model
        /// through form, review and success.
        /// </summary>
        internal ParameterInterAccountTransfer Parameter { get; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="loggerFactory"></param>
        /// <param name="navigationService"></param>
        public FormViewModel(ILoggerFactory loggerFactory, IMvxNavigationService navigationService) : base(loggerFactory, navigationService)
        {
            Parameter = new ParameterInterAccountTransfer(new InterAccountTransfer());
            TransferForm = new Obsato.DotNetStandard.ViewModel.Input.Form();

            FromAccount = new FormField("", null, "");
            // The form fails validation until a from account is chosen.
            FromAccount.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FromAccountRequiredMessage));

            ToAccount = new FormField("", null, "");
            ToAccount.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FormToAccountRequiredMessage));

            // The amount field and its rules come from the shared generator.
            Amount = FormFieldGenerator.GenerateAmountFormField();

            Reference = new FormField("", null, "");
            // The reference is only required when the country customisation says so.
            if (StateModel.CountryCustomisation.InterAccountTransferReferenceFieldIsValidationRequired)
            {
                Reference.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FormReferenceRequiredMessage));
            }
            // The length rule is added only for a positive maximum. With a maximum of 20, the
            // message is formatted with 20 and longer references fail validation.
            if (StateModel.CountryCustomisation.InterAccountTransferReferenceMaximumLength > 0)
            {
                Reference.AddValidation(new FormFieldValidationCharactersMaximum(
                    StateModel.CountryCustomisation.InterAccountTransferReferenceMaximumLength,
                    string.Format(TransactionsViewModelResources.FormReferenceCharactersMaximumMessage, StateModel.CountryCustomisation.InterAccountTransferReferenceMaximumLength)));
            }

            // Only fields added to TransferForm take part in the Validate call made by
            // CommandNext.
            TransferForm.AddField(FromAccount);
            TransferForm.AddField(ToAccount);
            TransferForm.AddField(Amount);
            TransferForm.AddField(Reference);

            //We have to display the current currency selected by the user.
            ToAccount.PropertyChanged += OnToAccountPropertyChanged;

            // CommandNext receives this view model to read the fields and Parameter.
            NextCommand = new CommandNext(navigationService, this);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override async System.Threading.Tasks.Task Initialize()
        {
            // Starts the analytics flow that SuccessViewModel.Prepare ends.
            StateViewModel.Analytics.LogFlowStart(Flow.TransactionsAccountToAccount);
            // Must finish before the next two lines, because the commands capture FromAccounts and
            // ToAccounts when they are constructed.
            await new OperationInitializeInterAccountTransfer(this).ExecuteAsync();
            // The from picker excludes whatever ToAccount holds and writes to FromAccount; the to
            // picker on the next line does the reverse.
            ChooseFromAccountCommand = new CommandSelectAccount(Parameter.InterAccountTransfer.FromAccounts, ToAccount, FromAccount, NavigationService);
            ChooseToAccountCommand = new CommandSelectAccount(Parameter.InterAccountTransfer.ToAccounts, FromAccount, ToAccount, NavigationService);
        }


        /// <summary>
        /// Reacts only to changes of Value. The symbol becomes empty when the field is cleared or
        /// holds something other than a ListItemAccount.
        /// </summary>
        private void OnToAccountPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                CurrencySymbol = (ToAccount.Value as ListItemAccount)?.Account.CurrencyCode.ToString() ?? string.Empty;
            }
        }

    }
}
