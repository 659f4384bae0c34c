using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation
{
    /// <summary>
    /// Once every field shown is right, has the bank work out the top-up's new monthly
    /// instalment.
    /// </summary>
    public class CommandCalculateNewInstallment : CommandBaseActivityIndicatorAsync
    {
        private readonly LoanTopupCalculationViewModel _viewModel;

        public CommandCalculateNewInstallment(LoanTopupCalculationViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute() => _viewModel.Validate();

        public override Task ExecuteImplementationAsync(object parameter) => _viewModel.CalculateAsync();
    }
}
