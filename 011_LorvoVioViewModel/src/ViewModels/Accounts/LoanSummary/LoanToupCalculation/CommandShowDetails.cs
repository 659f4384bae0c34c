/*
 * Navigates to the top-up detail page with the same AccountLoan the calculation page works on. The
 * detail page therefore sees the amount, the number of payments and the results the calculation
 * stored on it.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupDetail;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation
{
    /// <summary>
    /// Opens the details of the top-up the bank worked out.
    /// </summary>
    public class CommandShowDetails : CommandBaseAsynchronous
    {
        private readonly LoanTopupCalculationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandShowDetails(LoanTopupCalculationViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The loan is the navigation parameter, and nothing is awaited back from the detail
            // page.
            await _navigationService.Navigate<LoanTopupDetailViewModel, AccountLoan>(_viewModel.Parameter);
        }
    }
}
