/*
 * Applies for the limit chosen on the review screen and, once that call returns, opens the success
 * screen. The card and the amount both come from the review view model's Parameter, the same
 * object the offer screen passed on.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseSuccess;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseReview
{
    /// <summary>
    /// Applies for the new limit (the bank may first ask for a one-time password) and shows the
    /// outcome.
    /// </summary>
    public class CommandConfirmCreditIncrease : CommandBaseActivityIndicatorAsync
    {
        private readonly CreditLimitReviewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandConfirmCreditIncrease(CreditLimitReviewViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var parameterNewCreditLimit = _viewModel.Parameter;
            // This is awaited before navigating, so a throwing application stops here and the
            // success screen is reached only after the call completes.
            await parameterNewCreditLimit.AccountCreditCard.CreditLimitIncrease(parameterNewCreditLimit.NewCreditLimit);
            await _navigationService.Navigate<CreditLimitIncreaseSuccessViewModel>();
        }
    }
}
