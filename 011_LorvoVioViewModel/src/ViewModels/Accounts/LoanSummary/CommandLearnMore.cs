/*
 * Sends the loan summary's learn-more action to one of two loan top-up screens, passing the
 * summary's AccountLoan parameter on to the screen it opens.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary
{
    public class CommandLearnMore : CommandBaseActivityIndicatorAsync
    {
        private readonly LoanSummaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandLearnMore(LoanSummaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The review screen opens only when top-up view details exist and an application is
            // already marked as submitted. If either condition fails, the user goes to the
            // calculation screen instead.
            if (_viewModel.Parameter.LoanDetail.LoanTopupViewDetail != null && _viewModel.Parameter.LoanDetail.IsAlreadySubmittedApplicationDetail)
            {
                await _navigationService.Navigate<LoanTopupReview.LoanTopupReviewViewModel, Model.AccountLoan>(_viewModel.Parameter);
            }
            else
            {
                await _navigationService.Navigate<LoanToupCalculation.LoanTopupCalculationViewModel, Model.AccountLoan>(_viewModel.Parameter);
            }
        }
    }
}
