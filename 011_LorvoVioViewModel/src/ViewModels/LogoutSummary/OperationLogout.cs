using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.LogoutSummary
{
    /// <summary>
    /// Ends the customer's session at the gateway and shows its summary.
    /// </summary>
    public class OperationLogout : OperationBaseAsynchronous
    {
        private readonly LogoutSummaryViewModel _viewModel;

        public OperationLogout(LogoutSummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            _viewModel.Show(await StateModel.Authentication.Logout());
        }
    }
}
