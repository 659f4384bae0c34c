/*
 * Runs SearchEmployerViewModel.Clear, which empties the typed name and the results and resets the
 * no-results flag.
 */
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchEmployer
{
    /// <summary>
    /// Empties the search and its results.
    /// </summary>
    public class CommandClearEmployerName : CommandBaseSynchronous
    {
        private readonly SearchEmployerViewModel _viewModel;

        public CommandClearEmployerName(SearchEmployerViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// The command parameter is ignored, since clearing needs no input.
        /// </summary>
        public override void ExecuteImplementation(object parameter) => _viewModel.Clear();
    }
}
