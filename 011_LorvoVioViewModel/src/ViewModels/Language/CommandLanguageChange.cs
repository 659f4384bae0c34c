using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.Language;
using LorvoVio.ViewModel.ViewModels.MenuPreLogin;

namespace LorvoVio.ViewModel.ViewModels.Language
{
    /// <summary>
    /// Makes the picked language the app's: its texts and the language the gateway is asked in.
    /// </summary>
    public class CommandLanguageChange : CommandBaseAsynchronous
    {
        public CommandLanguageChange() : base("")
        {
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Picking the language in use (as the picker does when it shows the selection)
            // changes nothing.
            var language = (ListItemLanguage)parameter;
            if (language.CultureInfoName == ApplicationSettings.CultureInfoName)
            {
                return;
            }

            StateModel.Application.SetCulture(language.CultureInfoName);

            // The menu's labels come from the gateway in the language it is asked in, so a menu
            // already shown is loaded again.
            if (StateModel.Menu?.MenuRetrieved == true)
            {
                await new OperationLoadMenu(StateModel.Menu) { ShowActivityIndicator = true }.ExecuteAsync();
            }
        }
    }
}
