using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// The accounts tab of the landing, which closing a flow returns to (009's page presenter pops
    /// back to it): the holder's accounts grouped by kind with their balances, which can be hidden,
    /// and the bottom bar's shortcuts.
    /// </summary>
    public class AccountsViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly Obsato.Xamarin.Platform.IAlert _alert;
        private List<AccountTypeGroup> _groupedAccounts;
        private List<ShortcutListItem> _shortcutItems;
        private string _accountHolderName;
        private string _caption;
        private bool _isNewPurposeAccount;
        private bool _accountsBalancesVisible = true;
        private bool _isRefreshing;
        private bool _isEmptyViewVisible;

        public AccountSummary AccountSummary { get; } = new AccountSummary();

        public string AccountHolderName
        {
            get => _accountHolderName;
            set
            {
                SetProperty(ref _accountHolderName, value);
                Caption = $"{Resources.AccountsPageCaptionPrefix} {value}";
            }
        }

        /// <summary>
        /// The greeting over the shortcuts, e.g. "Hello, Amina".
        /// </summary>
        public string Caption
        {
            get => _caption;
            private set => SetProperty(ref _caption, value);
        }

        public string PageId => nameof(AccountsViewModel);

        public List<AccountTypeGroup> GroupedAccounts
        {
            get => _groupedAccounts;
            set => SetProperty(ref _groupedAccounts, value);
        }

        public bool IsNewPurposeAccount
        {
            get => _isNewPurposeAccount;
            set => SetProperty(ref _isNewPurposeAccount, value);
        }

        public List<ShortcutListItem> ShortcutItems
        {
            get => _shortcutItems;
            set => SetProperty(ref _shortcutItems, value);
        }

        /// <summary>
        /// Kept in the preference AtGlanceAccountBalancesVisible, so the choice outlives the
        /// session.
        /// </summary>
        public bool AccountsBalancesVisible
        {
            get => _accountsBalancesVisible;
            set => SetProperty(ref _accountsBalancesVisible, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>
        /// True when the holder has no account to show.
        /// </summary>
        public bool IsEmptyViewVisible
        {
            get => _isEmptyViewVisible;
            set => SetProperty(ref _isEmptyViewVisible, value);
        }

        /// <summary>
        /// Runs with the shortcut's menu item.
        /// </summary>
        public ICommand TabBarNavigationCommand { get; }

        public ICommand ToggleBalanceVisibilityCommand { get; }

        public ICommand RefreshCommand { get; }

        /// <summary>
        /// The empty view's button, which asks for the accounts again.
        /// </summary>
        public ICommand AppConfirmCommand => RefreshCommand;

        /// <summary>
        /// Runs with the tapped card's ListItemAccount.
        /// </summary>
        public ICommand ListItemAccountCommand { get; }

        /// <summary>
        /// The card shown while the holder has no goal, which introduces the goals.
        /// </summary>
        public string AddGoalTitle => StateModel.CountryCustomisation.PurposeAccountCardAddSavingGoal;

        public ICommand AddNewPurposeAccountCommand { get; }

        public AccountsViewModel(IMvxNavigationService navigationService, Obsato.Xamarin.Platform.IAlert alert)
        {
            _navigationService = navigationService;
            _alert = alert;
            TabBarNavigationCommand = new CommandTabBarNavigation(navigationService);
            ToggleBalanceVisibilityCommand = new CommandToggleBalanceVisibility(this);
            RefreshCommand = new CommandRefresh(this);
            ListItemAccountCommand = new CommandListItemAccount(navigationService);
            AddNewPurposeAccountCommand = new CommandAddNewPurposeAccount(navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            AccountsBalancesVisible = await ApplicationSettings.GetAtGlanceAccountBalancesVisible();
            new OperationInitializeTabBarItems(this).Execute();
            await LoadAccountsAsync(true);
            // Not awaited: the offer waits for the customer's answer, while the landing's other
            // tabs are shown as soon as this one has its accounts.
            _ = new OperationInitializeFingerprintEnableConfirmation(_navigationService, _alert, this).ExecuteAsync();
        }

        /// <summary>
        /// Asks the gateway for the accounts and regroups them; the empty view shows when none came.
        /// </summary>
        internal async Task LoadAccountsAsync(bool showActivityIndicator)
        {
            await new OperationInitializeAccountSummary(this) { ShowActivityIndicator = showActivityIndicator }.ExecuteAsync();
            IsEmptyViewVisible = GroupedAccounts == null || !GroupedAccounts.Any();
        }
    }
}
