using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// Lists the branches and ATMs whose name or address holds the search bar's text.
    /// </summary>
    public class CommandSearch : CommandBaseSynchronous
    {
        private readonly BranchLocatorViewModel _viewModel;

        public CommandSearch(BranchLocatorViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter)
        {
            _viewModel.SearchTerm = parameter as string;
        }
    }
}
