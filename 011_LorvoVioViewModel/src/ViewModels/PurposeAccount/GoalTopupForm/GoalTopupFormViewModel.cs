/*
 * Tops a goal up from another account. Prepare stores the goal and takes the currency code from
 * its TotalSiAmount. Initialize then runs OperationInitializeTopup, which passes the accounts from
 * ListPurposeAccounts to ShowDebitAccounts to build the account picker. CommandAddMoney validates
 * both fields, gives the source and goal account numbers to the view model's
 * PurposeAccountService, sends the top-up with the country's reference text, and then opens the
 * success screen with the amount.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalTopupSuccess;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using PurposeAccountModel = LorvoVio.Model.PurposeAccount.PurposeAccount;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalTopupForm
{
    /// <summary>
    /// Adds money to a goal from one of the customer's accounts.
    /// </summary>
    public class GoalTopupFormViewModel : MvxViewModel<ParameterExistingGoalDetails>
    {
        private readonly IMvxNavigationService _navigationService;
        private ICommand _chooseDebitFromAccountCommand;

        public Obsato.DotNetStandard.ViewModel.Input.Form TopupForm { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();
        public FormField DebitFromAccount { get; }
        public FormField TopupAmount { get; }
        /// <summary>
        /// Null when the goal has no TotalSiAmount, because of the ?. operator.
        /// </summary>
        public string CurrencySymbol { get; private set; }

        public ICommand ChooseDebitFromAccountCommand
        {
            get => _chooseDebitFromAccountCommand;
            private set => SetProperty(ref _chooseDebitFromAccountCommand, value);
        }

        public ICommand AddMoneyCommand { get; }

        internal ParameterExistingGoalDetails Parameter { get; private set; }
        /// <summary>
        /// One service per screen, which holds the from and to accounts between the selection calls
        /// and Topup.
        /// </summary>
        internal PurposeAccountService PurposeAccountService { get; } = new PurposeAccountService();

        public GoalTopupFormViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            DebitFromAccount = new FormField();
            DebitFromAccount.AddValidation(new FormFieldValidationRequired(Resources.TopupDebitFromAccountRequiredMessage));
            TopupAmount = FormFieldGenerator.GenerateAmountFormField();
            TopupForm.AddField(DebitFromAccount);
            TopupForm.AddField(TopupAmount);
            AddMoneyCommand = new CommandAddMoney(this, navigationService);
        }

        public override void Prepare(ParameterExistingGoalDetails parameter)
        {
            Parameter = parameter;
            // The details must actually be a PurposeAccountModel; otherwise the cast throws
            // InvalidCastException.
            CurrencySymbol = ((PurposeAccountModel)parameter.PurposeAccountDetails).TotalSiAmount?.Code.ToString();
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitializeTopup(this).ExecuteAsync();
        }

        internal void ShowDebitAccounts(System.Collections.Generic.List<Account> accounts)
        {
            // Replaces the picker for each list it is given. The notifying setter lets the view
            // pick up the new command.
            ChooseDebitFromAccountCommand = new CommandSelectAccount(DebitFromAccount, accounts, _navigationService);
        }
    }

    /// <summary>
    /// Asks the bank for the accounts a goal can be topped up from.
    /// </summary>
    public class OperationInitializeTopup : OperationBaseAsynchronous
    {
        private readonly GoalTopupFormViewModel _viewModel;

        public OperationInitializeTopup(GoalTopupFormViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            // The picker is built only after this call returns, so the command stays null until
            // then.
            _viewModel.ShowDebitAccounts(await StateModel.AccountHolder.ListPurposeAccounts());
        }
    }

    /// <summary>
    /// Moves the amount from the chosen account into the goal, with the country's top-up
    /// reference, and shows the amount added.
    /// </summary>
    public class CommandAddMoney : CommandBaseActivityIndicatorAsync
    {
        private readonly GoalTopupFormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandAddMoney(GoalTopupFormViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.TopupForm.Validate(out string invalidityMessage);
            // Validate runs first, and the form's IsValid state decides whether execution goes on.
            return _viewModel.TopupForm.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var goal = (PurposeAccountModel)_viewModel.Parameter.PurposeAccountDetails;
            // The required validation has already passed, so Value is set. It must be a
            // ListItemAccount for this cast to succeed.
            var account = ((ListItemAccount)_viewModel.DebitFromAccount.Value).Account;
            // Parsed in the current culture and put in the goal's currency, for example "250.50"
            // gives 250.50 where the period is the decimal separator.
            var amount = new Money(goal.TotalSiAmount.Code, decimal.Parse(_viewModel.TopupAmount.GetValueAsString()));

            // Both accounts are set on the service before Topup, which sends the transfer between
            // them.
            _viewModel.PurposeAccountService.FromAccountSelected(account.Number);
            _viewModel.PurposeAccountService.ToAccountSelected(goal.Number);
            await _viewModel.PurposeAccountService.Topup(amount, StateModel.CountryCustomisation.GoalTopuReferenceText);
            // The same Money that was sent is handed on for the confirmation.
            await _navigationService.Navigate<GoalTopupSuccessViewModel, Money>(amount);
        }
    }
}
