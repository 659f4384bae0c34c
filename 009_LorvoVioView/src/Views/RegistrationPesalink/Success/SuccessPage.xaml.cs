using LorvoVio.ViewModel.ViewModels.RegistrationPesalink.Success;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.RegistrationPesalink.Success
{
    /// <summary>
    /// The account was registered or deregistered; the customer leaves through Done.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed() => true;
    }
}
