/*
 * An MvvmCross content page bound to LandingViewModel, with compiled XAML and the
 * PrimaryNavigationBar presentation style.
 */
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.CustomerQRGeneration
{
    [Presentation.Attributes.PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPage : MvvmCross.Forms.Views.MvxContentPage<ViewModel.ViewModels.CustomerQRGeneration.Landing.LandingViewModel>
    {
        public LandingPage()
        {
            // Builds the compiled XAML layout; named XAML elements stay unset until this call
            // runs.
            InitializeComponent();
        }
    }
}
