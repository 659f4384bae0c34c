using System.Windows.Input;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// A menu entry that opens another screen: choosing it runs NavigateCommand.
    /// </summary>
    public class NavigationItem : ListItem
    {
        /// <summary>
        /// Null when the entry opens nothing.
        /// </summary>
        public ICommand NavigateCommand { get; }

        public NavigationItem(string label, bool isEnabled, ICommand navigateCommand = null) : base(label, null)
        {
            IsEnabled = isEnabled;
            NavigateCommand = navigateCommand;
        }
    }
}
