/*
 * Flips the loan's top-up flow between the pre-qualified amount and the pre-qualified amount with
 * additional funds. It then has the view model redraw the page for the new flow.
 */
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation
{
    /// <summary>
    /// Switches from the pre-qualified amount to applying for more, and back.
    /// </summary>
    public class CommandApplyMore : CommandBaseSynchronous
    {
        private readonly LoanTopupCalculationViewModel _viewModel;

        public CommandApplyMore(LoanTopupCalculationViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter)
        {
            var loan = _viewModel.Parameter;
            // Any flow other than Prequalified, the client-initiated one included, becomes
            // Prequalified here.
            loan.LoanTopupFlow = loan.LoanTopupFlow == ProductTopupRequestType.Prequalified
                ? ProductTopupRequestType.PrequalifiedWithAdditionalFunds
                : ProductTopupRequestType.Prequalified;
            // ApplyFlow reads Parameter.LoanTopupFlow, so it must run after the flow is set.
            _viewModel.ApplyFlow();
        }
    }
}
