/*
 * Completes the amount step of the limit-increase flow. Before it runs, the form is validated so
 * that each field shows its message. When the form is valid, the typed amount is parsed into Money
 * in the card's credit limit currency, stored on the view model's existing parameter object, and
 * that object is passed to the review screen.
 */
using System.Globalization;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseReview;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease
{
    /// <summary>
    /// Takes a valid new limit to the review; an invalid one shows its message and goes no further.
    /// </summary>
    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly CreditLimitIncreaseViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(CreditLimitIncreaseViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Validate's out result is discarded, and only IsValid decides whether execution
        /// continues.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The existing parameter object is modified rather than copied, so the review screen
            // receives the same instance that holds the card.
            var parameterNewCreditLimit = _viewModel.Parameter;
            // The currency comes from the card's current credit limit. The text is parsed in the
            // current culture with NumberStyles.Number, so group separators and a decimal point
            // are accepted; for example, "150,000.50" in an English culture gives 150000.50.
            parameterNewCreditLimit.NewCreditLimit = new Money(parameterNewCreditLimit.AccountCreditCard.CreditLimit.Code,
                decimal.Parse(_viewModel.NewLimit.GetValueAsString(), NumberStyles.Number, CultureInfo.CurrentCulture));
            await _navigationService.Navigate<CreditLimitReviewViewModel, ParameterStatementApplyNewCreditLimit>(parameterNewCreditLimit);
        }
    }
}
