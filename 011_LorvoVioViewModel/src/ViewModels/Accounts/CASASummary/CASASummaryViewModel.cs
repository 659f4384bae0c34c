/*
 * Presents one current or savings account, passed as the navigation parameter, across balances,
 * details, transactions, e-statements and debit cards. Prepare copies the account's title, masked
 * number and a currency-only filter, and shows the balances the account arrives with. Initialize
 * then runs an operation that fetches the detail and redraws balances and transactions. The tab
 * commands share this view model: the filter commands replace Filter and search again, the
 * e-statement command hands its documents to ShowEstatements, and the card command fills
 * DebitCards. SelectedEstatementFilterIndex and _allEstatements together decide what Estatements
 * holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.Estatements;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// A current or savings account's summary: its balances over four tabs, its details, its
    /// transactions (narrowed by a filter until cleared), its e-statements by year and its debit
    /// cards, each of which opens the card's page. The details and transactions load with the
    /// page, the other tabs when first shown.
    /// </summary>
    public class CASASummaryViewModel : MvxViewModel<AccountTransactional>
    {
        private string _currentBalance;
        private string _currentBalanceCurrencySymbol;
        private string _availableBalance;
        private string _availableBalanceCurrencySymbol;
        private List<ListItemTransactionDetail> _accountDetails;
        private List<ListItemCASAGroup> _transactionItemsSource;
        private MvxObservableCollection<string> _filterTags = new MvxObservableCollection<string>();
        /// <summary>
        /// Every statement last loaded. The year filter narrows this list into Estatements without
        /// asking for the statements again, and it starts empty so the filter works before any
        /// load.
        /// </summary>
        private List<Estatement> _allEstatements = new List<Estatement>();
        private List<string> _estatementFilterTitles;
        private int _selectedEstatementFilterIndex;
        private List<Estatement> _estatements;
        private List<ListItemDebitCard> _debitCards;

        public AccountTransactional Account { get; private set; }

        public string Title { get; private set; }

        public string AccountNumber { get; private set; }

        public string CurrentBalance { get => _currentBalance; private set => SetProperty(ref _currentBalance, value); }

        public string CurrentBalanceCurrencySymbol { get => _currentBalanceCurrencySymbol; private set => SetProperty(ref _currentBalanceCurrencySymbol, value); }

        public string AvailableBalance { get => _availableBalance; private set => SetProperty(ref _availableBalance, value); }

        public string AvailableBalanceCurrencySymbol { get => _availableBalanceCurrencySymbol; private set => SetProperty(ref _availableBalanceCurrencySymbol, value); }

        public List<ListItemTransactionDetail> AccountDetails { get => _accountDetails; private set => SetProperty(ref _accountDetails, value); }

        public List<ListItemCASAGroup> TransactionItemsSource { get => _transactionItemsSource; private set => SetProperty(ref _transactionItemsSource, value); }

        /// <summary>
        /// The filter the transactions are narrowed to.
        /// </summary>
        public TransactionsFilter Filter { get; set; }

        /// <summary>
        /// A new collection for each filter, so that what shows or hides with the tags follows.
        /// </summary>
        public MvxObservableCollection<string> FilterTags { get => _filterTags; private set => SetProperty(ref _filterTags, value); }

        /// <summary>
        /// "All statements", then each year that has statements, newest first.
        /// </summary>
        public List<string> EstatementFilterTitles { get => _estatementFilterTitles; private set => SetProperty(ref _estatementFilterTitles, value); }

        public int SelectedEstatementFilterIndex
        {
            get => _selectedEstatementFilterIndex;
            set
            {
                SetProperty(ref _selectedEstatementFilterIndex, value);
                // Index 0, and any index outside the titles (including while the titles are null),
                // gives no year, which keeps every statement. For titles All followed by two
                // years, index 2 selects the second year's title.
                var year = value > 0 && value < EstatementFilterTitles?.Count ? EstatementFilterTitles[value] : null;
                // Runs on every set, even when SetProperty finds the index unchanged, so assigning
                // the same index still rebuilds the list. When a year is chosen, a statement
                // without a date gives null text and is left out.
                Estatements = _allEstatements.Where(estatement => year == null || estatement.StatementDate?.Year.ToString() == year).ToList();
            }
        }

        public List<Estatement> Estatements { get => _estatements; private set => SetProperty(ref _estatements, value); }

        /// <summary>
        /// Null until the cards tab first shows.
        /// </summary>
        public List<ListItemDebitCard> DebitCards { get => _debitCards; internal set => SetProperty(ref _debitCards, value); }

        public ICommand NavigateFilterCommand { get; }

        public ICommand ClearFiltersCommand { get; }

        public ICommand LoadEstatementsCommand { get; }

        public ICommand DownloadEstatementCommand { get; }

        public ICommand GetDebitCardsCommand { get; }

        public ICommand DebitCardSelectedCommand { get; }

        public CASASummaryViewModel(IMvxNavigationService navigationService)
        {
            NavigateFilterCommand = new CommandNavigateFilter(this, navigationService);
            ClearFiltersCommand = new CommandClearFilters(this);
            LoadEstatementsCommand = new CommandLoadEstatements(this);
            DownloadEstatementCommand = new CommandDownloadEstatement();
            GetDebitCardsCommand = new CommandGetDebitCards(this);
            DebitCardSelectedCommand = new CommandDebitCardSelected(typeof(CASASummaryViewModel), navigationService);
        }

        public override void Prepare(AccountTransactional parameter)
        {
            Account = parameter;
            Title = parameter.Description;
            AccountNumber = parameter.MaskedNumber;
            // Starts with no criterion but the account's currency; CommandClearFilters builds the
            // same filter to return to it.
            Filter = new TransactionsFilter { CurrencyCode = parameter.CurrencyCode };
            // Shows the balances the account arrived with at once, before Initialize's operation
            // fetches the detail.
            ShowBalances();
        }

        public override Task Initialize()
        {
            // The operation fetches the detail and redraws balances and transactions; its task is
            // returned rather than awaited here.
            return new OperationInitialize(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// The account's balances and details as its last detail gave them.
        /// </summary>
        internal void ShowBalances()
        {
            // Both symbols come from the account's currency code, and the two amounts are
            // formatted without a symbol, which is kept in its own property.
            CurrentBalanceCurrencySymbol = CurrencySymbols.GetFromCode(Account.CurrencyCode);
            CurrentBalance = CultureAwareFormatter.FormatCurrencyWithoutSymbol(Account.CurrentBalance);
            AvailableBalanceCurrencySymbol = CurrencySymbols.GetFromCode(Account.CurrencyCode);
            AvailableBalance = CultureAwareFormatter.FormatCurrencyWithoutSymbol(Account.AvailableBalance);

            var details = new List<ListItemTransactionDetail>
            {
                new ListItemTransactionDetailItem(ViewModelResources.CASASummaryDetailsAccountNumberLabel, Account.Number),
                new ListItemTransactionDetailItem(ViewModelResources.CASASummaryDetailsBranchLabel, Account.BranchCode)
            };
            // The NIB row is added only when the account has one, so the details list has five or
            // six rows.
            if (!string.IsNullOrEmpty(Account.NIB))
                details.Add(new ListItemTransactionDetailItem(Resources.CASASummaryAccountHeaderLabelNIB, Account.NIB));
            // Unlike the header amounts, the detail rows format the balances with their symbol.
            details.Add(new ListItemTransactionDetailItem(ViewModelResources.CASASummaryDetailsCurrentBalanceLabel, CultureAwareFormatter.FormatCurrency(Account.CurrentBalance)));
            details.Add(new ListItemTransactionDetailItem(ViewModelResources.CASASummaryDetailsAvailableBalanceLabel, CultureAwareFormatter.FormatCurrency(Account.AvailableBalance)));
            details.Add(new ListItemTransactionDetailItem(ViewModelResources.CASASummaryDetailsAmountOnHoldLabel, CultureAwareFormatter.FormatCurrency(Account.AmountOnHold)));
            AccountDetails = details;
        }

        /// <summary>
        /// The account's activity as it stands, newest day first, and the filter's tags.
        /// </summary>
        internal void ShowTransactions()
        {
            // Postings are grouped by the date part of their transaction date, so different times
            // on the same date share a group. Postings with no date form one group keyed null;
            // descending order puts it last, because null sorts below every date, and its label is
            // empty.
            TransactionItemsSource = Account.AccountActivityList
                .GroupBy(activity => activity.TransactionDate?.Date)
                .OrderByDescending(day => day.Key)
                .Select(day => new ListItemCASAGroup(day.Key, day.Select(activity => new ListItemCASA(activity))))
                .ToList();
            // The tags are read from Filter as it stands, so they follow whichever filter was last
            // assigned.
            FilterTags = new MvxObservableCollection<string>(Filter.Tags());
        }

        /// <summary>
        /// The statements listed under the first filter, all of them.
        /// </summary>
        internal void ShowEstatements(List<Estatement> estatements)
        {
            // A null list is treated as no statements, which leaves only the All title.
            _allEstatements = estatements ?? new List<Estatement>();
            // Statements without a date add no year. A repeated year appears once, and the years
            // run newest first after the All title at index 0.
            EstatementFilterTitles = new[] { Resources.CASASummaryEstatementFilterTitleAll }
                .Concat(_allEstatements.Where(estatement => estatement.StatementDate.HasValue)
                    .Select(estatement => estatement.StatementDate.Value.Year).Distinct().OrderByDescending(year => year).Select(year => year.ToString()))
                .ToList();
            // Setting index 0 runs the setter, which fills Estatements with every statement even
            // when the index was already 0.
            SelectedEstatementFilterIndex = 0;
        }
    }
}
