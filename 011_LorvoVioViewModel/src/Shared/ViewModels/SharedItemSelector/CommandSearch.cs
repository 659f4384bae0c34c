using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// Filters the selector's entries by the text typed in its search box.
    /// </summary>
    public class CommandSearch : CommandBaseSynchronous
    {
        private readonly SharedItemSelectorViewModel _viewModel;

        public CommandSearch(SharedItemSelectorViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter) => _viewModel.Search(parameter as string);
    }
}
