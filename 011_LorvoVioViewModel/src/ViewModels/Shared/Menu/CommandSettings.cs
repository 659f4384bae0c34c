using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MenuItem = LorvoVio.Model.Menu.MenuItem;

namespace LorvoVio.ViewModel.ViewModels.Shared.Menu
{
    /// <summary>
    /// Opens the settings, where biometric sign-in is turned on: the screen whose view model
    /// carries the menu key SETTINGS in [MenuNavigation]. While none carries it, nothing opens.
    /// </summary>
    public class CommandSettings : OperationBaseAsynchronous
    {
        public const string MenuKey = "SETTINGS";

        private readonly IMvxNavigationService _navigationService;

        public CommandSettings(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var command = new CommandMenuNavigation(_navigationService, new MenuItem { Key = MenuKey, Label = string.Empty });
            if (command.CanExecute(null))
            {
                await command.ExecuteImplementationAsync(null);
            }
        }
    }
}
