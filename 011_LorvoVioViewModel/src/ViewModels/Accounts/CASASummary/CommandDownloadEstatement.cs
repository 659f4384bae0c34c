/*
 * Splits a statement download into two steps. The command's own work saves the PDF. The action
 * that runs after the indicator is hidden then opens the saved file with the platform launcher,
 * using the statement's name and full file name.
 */
using System.Threading.Tasks;
using LorvoVio.Model.Estatements;
using LorvoVio.Presentation.Executables;
using Obsato.Xamarin.Platform.Launcher;
using static LorvoVio.Model.StateModel;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Saves the chosen statement's PDF on the phone and opens it once the activity indicator is
    /// hidden.
    /// </summary>
    public class CommandDownloadEstatement : CommandBaseActivityIndicatorAsync
    {
        public CommandDownloadEstatement()
        {
            PostActivityIndicatorAction = async parameter =>
            {
                var estatement = (Estatement)parameter;
                await DependencyInjectionContainer.Resolve<ILauncher>().OpenFileAsync(estatement.Name, estatement.PdfDocumentFullFileName);
            };
        }

        protected override bool? IsEnabledOverride(object parameter)
        {
            // Any parameter that is not an Estatement, null included, reports false; otherwise
            // IsEnabled decides.
            return parameter is Estatement && IsEnabled;
        }

        public override Task ExecuteImplementationAsync(object parameter)
        {
            return ((Estatement)parameter).SaveEstatementPdfDocument();
        }
    }
}
