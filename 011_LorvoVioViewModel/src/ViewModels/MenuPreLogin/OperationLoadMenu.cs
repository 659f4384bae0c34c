using System.Threading.Tasks;
using LorvoVio.Model.Menu;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.MenuPreLogin
{
    /// <summary>
    /// Asks the gateway for the menus; the menu tells its listeners once it holds them.
    /// </summary>
    public class OperationLoadMenu : OperationBaseAsynchronous
    {
        private readonly Menu _menu;

        public OperationLoadMenu(Menu menu)
        {
            _menu = menu;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _menu.LoadMenu();
        }
    }
}
