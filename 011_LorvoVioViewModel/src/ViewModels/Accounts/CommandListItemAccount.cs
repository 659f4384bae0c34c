/*
 * Routes a tapped account card to the summary screen for its account type by pattern-matching the
 * account's runtime type. The term deposit and loan branches load the account's detail before
 * navigating, so their summaries receive it already fetched. The transactional and credit card
 * branches pass the account straight on. The credit card summary reads its detail itself each time
 * it appears.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary;
using LorvoVio.ViewModel.ViewModels.Accounts.CASASummary;
using LorvoVio.ViewModel.ViewModels.Accounts.TermDepositSummary;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// A tapped card opens the summary of its kind of account, one line per kind; a kind whose
    /// summary is not listed here opens nothing.
    /// </summary>
    public class CommandListItemAccount : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandListItemAccount(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A parameter that is not a ListItemAccount, or one with a null Account, matches no
            // case, so nothing opens. The first case whose type matches wins.
            switch ((parameter as ListItemAccount)?.Account)
            {
                case AccountTransactional accountTransactional:
                    await _navigationService.Navigate<CASASummaryViewModel, AccountTransactional>(accountTransactional);
                    break;
                case AccountTermDeposit accountTermDeposit:
                    // The detail is awaited first, so the summary is prepared with it loaded.
                    await accountTermDeposit.GetDetail();
                    await _navigationService.Navigate<TermDepositSummaryViewModel, AccountTermDeposit>(accountTermDeposit);
                    break;
                case AccountCreditCard accountCreditCard:
                    await _navigationService.Navigate<CreditCardSummaryViewModel, AccountCreditCard>(accountCreditCard);
                    break;
                case AccountLoan accountLoan:
                    await accountLoan.GetDetail();
                    await _navigationService.Navigate<LoanSummary.LoanSummaryViewModel, AccountLoan>(accountLoan);
                    break;
            }
        }
    }
}
