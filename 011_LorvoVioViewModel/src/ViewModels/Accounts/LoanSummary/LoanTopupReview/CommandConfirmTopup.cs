/*
 * Carries out a reviewed top-up, then arranges navigation to the success screen, passing the same
 * loan object.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupSuccess;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupReview
{
    /// <summary>
    /// Has the bank carry out the top-up into the chosen account, then shows its outcome.
    /// </summary>
    public class CommandConfirmTopup : CommandBaseActivityIndicatorAsync
    {
        private readonly LoanTopupReviewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandConfirmTopup(LoanTopupReviewViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Repeats the terms check that also drives IsEnabled.
        /// </summary>
        public override bool MayContinueWithExecute() => _viewModel.IsLoanTermsAccepted;

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Parameter.ExecuteLoanTopup();
            // Navigation is stored as the post-indicator action rather than awaited here. It is
            // assigned only after ExecuteLoanTopup returns, so a throwing call skips it.
            PostActivityIndicatorAction = async _ => await _navigationService.Navigate<LoanTopupSuccessViewModel, AccountLoan>(_viewModel.Parameter);
        }
    }
}
