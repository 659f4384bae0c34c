using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// The debit cards of one of the customer's accounts (the first at the start); tapping a
    /// card opens it. The cards are asked for again whenever the page shows, so a card changed
    /// in its flow, or another account chosen, shows as it now stands.
    /// </summary>
    [MenuNavigation("DC_MGMT")]
    public class DebitCardListViewModel : MvxViewModel
    {
        private readonly AccountHolder _accountHolder = new AccountHolder();
        private List<ListItemDebitCard> _debitCards;

        public DebitCardListViewModel(IMvxNavigationService navigationService)
        {
            SelectDebitCardAccountCommand = new CommandSelectDebitCardAccount(this, navigationService);
            DebitCardSelectedCommand = new CommandDebitCardSelected(typeof(DebitCardListViewModel), navigationService);
        }

        /// <summary>
        /// The accounts that have debit cards.
        /// </summary>
        internal List<AccountTransactional> Accounts { get; private set; } = new List<AccountTransactional>();

        /// <summary>
        /// Holds the chosen account as a ListItemAccount.
        /// </summary>
        public FormField FromAccount { get; } = new FormField();

        public List<ListItemDebitCard> DebitCards
        {
            get => _debitCards;
            private set => SetProperty(ref _debitCards, value);
        }

        public ICommand SelectDebitCardAccountCommand { get; }

        public ICommand DebitCardSelectedCommand { get; }

        public override async Task Initialize()
        {
            await base.Initialize();
            var operation = new OperationLoadDebitCardAccounts(this, _accountHolder) { ShowActivityIndicator = true };
            await operation.ExecuteAsync();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            _ = LoadDebitCards();
        }

        internal void ShowAccounts(List<AccountTransactional> accounts)
        {
            Accounts = accounts;
            FromAccount.Value = accounts.Select(account => new ListItemAccount(account)).FirstOrDefault();
        }

        /// <summary>
        /// The cards of the chosen account; none while no account is chosen. Cards that arrive
        /// after another account was chosen are not shown.
        /// </summary>
        internal async Task LoadDebitCards()
        {
            if (FromAccount.Value is ListItemAccount account)
            {
                await new OperationLoadDebitCards((AccountTransactional)account.Account, cards =>
                {
                    if (FromAccount.Value == account)
                    {
                        DebitCards = cards;
                    }
                }).ExecuteAsync();
            }
        }
    }
}
