/*
 * Xamarin.Forms page that MvvmCross binds to DeregistrationAccountViewModel, shown with the
 * primary navigation bar style and its XAML compiled at build time.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.DeregistrationAccount;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.RegistrationPesalink.DeregistrationAccount
{
    [PresentationStyle(nameof(PresentationStyleAttribute.PresentationStyles.PrimaryNavigationBar))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeregistrationAccountPage : MvxContentPage<DeregistrationAccountViewModel>
    {
        public DeregistrationAccountPage()
        {
            // Builds the visual tree from the compiled XAML; elements named in the XAML stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
