using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Settings;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.RegistrationPesalink
{
    /// <summary>
    /// Whether the customer is registered for PesaLink, with registration or deregistration.
    /// </summary>
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PesalinkSettingsPage : MvxContentPage<PesalinkSettingsViewModel>
    {
        public PesalinkSettingsPage()
        {
            InitializeComponent();
        }
    }
}
