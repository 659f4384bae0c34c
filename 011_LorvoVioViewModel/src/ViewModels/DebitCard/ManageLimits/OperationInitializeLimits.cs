/*
 * Initialises the view model's limits action first, then has the view model show the limits, so
 * the screen fills only after the bank has answered.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.DebitCard.ManageLimits
{
    /// <summary>
    /// Asks the bank for the card's limits and shows them.
    /// </summary>
    public class OperationInitializeLimits : OperationBaseAsynchronous
    {
        private readonly ManageLimitsViewModel _viewModel;

        public OperationInitializeLimits(ManageLimitsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.Action.Initialise();
            // Runs only once Initialise has completed; if it throws, nothing is shown.
            _viewModel.ShowLimits();
        }
    }
}
