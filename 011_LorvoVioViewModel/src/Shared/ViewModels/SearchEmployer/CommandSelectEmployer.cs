using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchEmployer
{
    /// <summary>
    /// Chooses the employer tapped in the results or, for the save button, the name entered when
    /// none was found (which must not be empty).
    /// </summary>
    public class CommandSelectEmployer : CommandBaseAsynchronous
    {
        private readonly SearchEmployerViewModel _viewModel;
        private readonly bool _isEnteredName;

        public CommandSelectEmployer(SearchEmployerViewModel viewModel, bool isEnteredName) : base("")
        {
            _viewModel = viewModel;
            _isEnteredName = isEnteredName;
        }

        public override bool MayContinueWithExecute()
        {
            if (!_isEnteredName)
                return true;

            _viewModel.InputEmployerName.ValidateValue(true);
            return _viewModel.InputEmployerName.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var employer = _isEnteredName
                ? new Employer(_viewModel.InputEmployerName.GetValueAsString(), null)
                : (parameter as ListItem)?.Tag as Employer;

            // A cleared selection chooses nothing.
            if (employer != null)
            {
                await _viewModel.ChooseAsync(employer);
            }
        }
    }
}
