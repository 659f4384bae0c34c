using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    /// <summary>
    /// Loads the kinds of recipient the customer may add into the landing screen's model.
    /// </summary>
    public class OperationInitializeRecipientTypeList : OperationBaseAsynchronous
    {
        private readonly LandingViewModel _viewModel;

        public OperationInitializeRecipientTypeList(LandingViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.Parameter.RecipientManagement.GetRecipientTypeList();
        }
    }
}
