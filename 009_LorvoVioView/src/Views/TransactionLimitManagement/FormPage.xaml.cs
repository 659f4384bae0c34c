/*
 * Code-behind for a page bound to FormViewModel that loads its compiled XAML and, on iOS only,
 * sizes the transaction limit collection view to the main display's height whenever the binding
 * context changes.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Form;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionLimitManagement
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // Base handling runs first, and the height adjustment below is reapplied on every
            // binding context change.
            base.OnBindingContextChanged();
            if (Device.RuntimePlatform == Device.iOS)
            {
                // The height request takes the main display's reported height, not a size measured
                // from the page layout.
                TransactionLimitCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
            }
        }
    }
}
