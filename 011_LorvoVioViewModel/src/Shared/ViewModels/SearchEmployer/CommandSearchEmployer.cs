using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchEmployer
{
    /// <summary>
    /// Searches the bank's employers for the name typed, once its entry is completed.
    /// </summary>
    public class CommandSearchEmployer : CommandBaseActivityIndicatorAsync
    {
        private readonly SearchEmployerViewModel _viewModel;

        public CommandSearchEmployer(SearchEmployerViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute() => !string.IsNullOrWhiteSpace(_viewModel.EmployerName.GetValueAsString());

        public override Task ExecuteImplementationAsync(object parameter) => _viewModel.SearchAsync();
    }
}
