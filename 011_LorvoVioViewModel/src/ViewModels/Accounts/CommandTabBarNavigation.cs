using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MenuItem = LorvoVio.Model.Menu.MenuItem;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// A shortcut of the bottom bar: opens the screen whose view model carries the shortcut's menu
    /// key in [MenuNavigation]; a key that none carries opens nothing.
    /// </summary>
    public class CommandTabBarNavigation : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandTabBarNavigation(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var command = new CommandMenuNavigation(_navigationService, (MenuItem)parameter);
            if (command.CanExecute(parameter))
            {
                await command.ExecuteImplementationAsync(parameter);
            }
        }
    }
}
