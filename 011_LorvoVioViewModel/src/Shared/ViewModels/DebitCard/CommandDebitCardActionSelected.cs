/*
 * Handles a tap on a debit card menu entry by storing the chosen item on the shared parameter and
 * then running that item's own navigation command with the parameter.
 */
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    public class CommandDebitCardActionSelected : CommandBaseSynchronous
    {
        private readonly DebitCardViewModel _viewModel;

        public CommandDebitCardActionSelected(DebitCardViewModel viewModel) : base("") => _viewModel = viewModel;

        public override void ExecuteImplementation(object parameter)
        {
            if (parameter is DebitCardNavigationItem item)
            {
                // This is set before navigating so that whatever receives the parameter can read
                // which menu entry was chosen.
                _viewModel.Parameter.DebitCardMenuItem = item;
                item.NavigateCommand?.Execute(_viewModel.Parameter);
            }
        }
    }
}
