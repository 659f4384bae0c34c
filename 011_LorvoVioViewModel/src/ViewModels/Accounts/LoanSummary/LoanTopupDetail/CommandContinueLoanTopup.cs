/*
 * Validates the detail screen's destination field before running. It then stores the chosen
 * account on the loan's LoanDetail and passes that same AccountLoan to the review screen.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupReview;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupDetail
{
    /// <summary>
    /// Once an account is chosen, keeps it as the top-up's destination and opens the review.
    /// </summary>
    public class CommandContinueLoanTopup : CommandBaseAsynchronous
    {
        private readonly LoanTopupDetailViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinueLoanTopup(LoanTopupDetailViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // The required rule added in the detail view model's constructor makes this fail when
            // no account has been picked.
            _viewModel.DestinationAccount.ValidateValue(true);
            return _viewModel.DestinationAccount.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var loan = _viewModel.Parameter;
            // The full name selects the shared selector's ListItemAccount, which the enclosing
            // Accounts namespace's own ListItemAccount would otherwise hide. A value of another
            // type makes the cast throw.
            loan.LoanDetail.DestinationAccountSelected(((LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector.ListItemAccount)_viewModel.DestinationAccount.Value).Account);
            await _navigationService.Navigate<LoanTopupReviewViewModel, AccountLoan>(loan);
        }
    }
}
