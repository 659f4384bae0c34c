/*
 * One language choice: a display name paired with its culture code.
 */
namespace LorvoVio.ViewModel.Shared.ViewModels.Language
{
    public class ListItemLanguage
    {
        public string FriendlyName { get; set; }

        public string CultureInfoName { get; set; }
    }
}
