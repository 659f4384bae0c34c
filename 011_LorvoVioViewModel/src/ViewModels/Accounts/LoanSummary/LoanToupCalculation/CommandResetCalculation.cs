using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation
{
    /// <summary>
    /// Asks for a new calculation once the number of payments was changed.
    /// </summary>
    public class CommandResetCalculation : CommandBaseSynchronous
    {
        private readonly LoanTopupCalculationViewModel _viewModel;

        public CommandResetCalculation(LoanTopupCalculationViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter) => _viewModel.ResetCalculation();
    }
}
