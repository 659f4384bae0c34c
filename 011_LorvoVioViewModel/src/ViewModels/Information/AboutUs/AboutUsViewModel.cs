using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Information.AboutUs
{
    /// <summary>
    /// The bank's about-us text, in the app's language.
    /// </summary>
    [MenuNavigation("ABOUT_US")]
    public class AboutUsViewModel : MvxViewModel
    {
        public string Text { get; } = StateModel.Application.GetAboutUsText();
    }
}
