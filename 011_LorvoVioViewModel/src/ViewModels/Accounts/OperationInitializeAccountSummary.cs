/*
 * Builds the grouped account list for the accounts screen. It first awaits the summary detail,
 * then turns each kind of account in the portfolio into list items under its own header. Goal and
 * credit-card-offer groups are added only when the country customisation enables them, and an
 * empty list never makes a group. It then numbers every item across all groups and publishes the
 * finished list to the view model in a single assignment.
 */
using System;
using System.Linq;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using System.Collections.Generic;
using System.Threading.Tasks;
using GatewayModelCustomer = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Customers.Model;
using LorvoVio.Model.PurposeAccount;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    public class OperationInitializeAccountSummary : OperationBaseAsynchronous
    {
        private readonly AccountsViewModel _viewModel;
        private List<AccountTypeGroup> _groupedListItems;

        public OperationInitializeAccountSummary(AccountsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            // This is awaited before the summary's name, portfolio, purpose account and offers are
            // read below.
            await _viewModel.AccountSummary.GetDetail();

            // A new list is made on each run, so running the operation again does not add to the
            // groups from an earlier run.
            _groupedListItems = new List<AccountTypeGroup>();
            _viewModel.AccountHolderName = _viewModel.AccountSummary.Name;

            // The order of these calls sets the order of the groups on screen: current and
            // savings, credit cards, term deposits, loans, then goals and offers.
            InitialiseAccounts(ListAccounts<AccountTransactional>(), Resources.AccountsAccountTypeGroupHeaderCurrentAndSavings);
            InitialiseAccounts(ListAccounts<AccountCreditCard>(), Resources.AccountsAccountTypeGroupHeaderCreditCards);
            InitialiseAccounts(ListAccounts<AccountTermDeposit>(), Resources.AccountsAccountTypeGroupHeaderTermDeposits);
            InitialiseAccounts(ListAccounts<AccountLoan>(), Resources.AccountsAccountTypeGroupHeaderLoans);

            if (StateModel.CountryCustomisation.HasPurposeAccount)
            {
                InitialiseAccounts(PurposeAccount(), Resources.AccountTypeGroupHeaderGoals);
            }
         
            if (StateModel.CountryCustomisation.HasCreditCardOffer)
            {
                InitialiseAccounts(ListOffers<CreditCardOffer>(), Resources.AccountsAccountTypeGroupHeaderCreditCardOffers);
            }

            // This runs only after every group exists, so the indices follow the display order.
            SetListAccountIndex();

            // The view model receives the list only once it is complete.
            _viewModel.GroupedAccounts = _groupedListItems;
        }

        private void InitialiseAccounts(List<ListItemAccount> listItemAccounts, string accountHeader)
        {
            // An empty list is skipped so that no header appears without rows.
            if (listItemAccounts.Any())
            {
                var group = new AccountTypeGroup(accountHeader);

                foreach (var account in listItemAccounts)
                {
                    group.Add(account);
                }
                _groupedListItems.Add(group);
            }
        }

        private List<ListItemAccount> ListAccounts<T>() where T : Model.Account
        {
            var accounts = _viewModel.AccountSummary.Portfolio.ListAccounts<T>();

            if (!accounts.Any())
            {
                return new List<ListItemAccount>();
            }

            return accounts.Select(x => new ListItemAccount(x)).ToList();
        }

        private List<ListItemAccount> ListOffers<T>() where T : Model.Account
        {
            // The type argument only constrains the call; the items come from the summary's offer
            // collection, not from the portfolio.
            var accounts = _viewModel.AccountSummary.CreditCardOffers;

            if (!accounts.Any())
            {
                return new List<ListItemAccount>();
            }

            return accounts.Select(x => new ListItemAccount(x)).ToList();
        }

        private List<ListItemAccount> PurposeAccount()
        {
            var purposeAccount = _viewModel.AccountSummary.PurposeAccountSummary;

            if (purposeAccount == null)
            {
                return new List<ListItemAccount>();
            }

            // A null summary returns before this point and leaves IsNewPurposeAccount unchanged. A
            // summary with no names sets it to true and adds no group. A summary with names
            // becomes exactly one item that wraps the whole summary.
            if (purposeAccount?.AccountNameList == null || purposeAccount?.AccountNameList?.Count() == 0)
            {
                _viewModel.IsNewPurposeAccount = true;

                return new List<ListItemAccount>();
            }

            _viewModel.IsNewPurposeAccount = false;
            return new List<ListItemAccount>() { new ListItemAccount(purposeAccount) };

        }

        /// <summary>
        /// Example: groups of 2 and 3 items get indices 0, 1 and 2, 3, 4. Only the first group has
        /// IsFirstGroup set to true, because groups are never empty and the count is therefore
        /// above 0 when any later group starts.
        /// </summary>
        private void SetListAccountIndex()
        {
            var index = 0;

            foreach (var listItemGroup in _groupedListItems)
            {
                listItemGroup.IsFirstGroup = index == 0;

                foreach (var listItemAccount in listItemGroup)
                {
                    listItemAccount.Index = index;
                    index++;
                }
            }
        }
    }
}
