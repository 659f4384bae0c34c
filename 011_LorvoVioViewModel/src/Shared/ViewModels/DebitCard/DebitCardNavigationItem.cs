/*
 * A menu entry for the debit card screen that pairs a DebitCardOperation identifier with a label
 * and an optional navigation command.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    public class DebitCardNavigationItem : NavigationItem
    {
        public DebitCardOperation Id { get; }

        public DebitCardNavigationItem(DebitCardOperation id, string label, ICommand navigateCommand = null) : base(label, true, navigateCommand) => Id = id;
    }
}
