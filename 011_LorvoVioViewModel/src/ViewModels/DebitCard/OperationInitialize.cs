using System.Threading.Tasks;
using LorvoVio.Model.DebitCard;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Starts a freeze or a replacement at the bank, which gives its reasons and what it says of
    /// the action.
    /// </summary>
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly DebitCardManagementViewModel _viewModel;
        private readonly DebitCardActionInitialisable _action;

        public OperationInitialize(DebitCardManagementViewModel viewModel, DebitCardActionInitialisable action)
        {
            _viewModel = viewModel;
            _action = action;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _action.Initialise();
            _viewModel.ShowPageHeader();
        }
    }
}
