/*
 * Shows a debit card selection page bound to its view model and, on iOS, sizes its item collection
 * view to the main display's height whenever the binding context changes.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.VisaCardSelector
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebitCardSelector : MvxContentPage<DebitCardSelectorViewModel>
    {
        public DebitCardSelector()
        {
            // Builds the XAML-declared elements, so ItemSelectorCollectionView exists before
            // OnBindingContextChanged reads it.
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // The base call runs first, so the binding context update completes before the height
            // is adjusted.
            base.OnBindingContextChanged();

            // Only iOS gets the height set from the display's metrics; on other platforms this
            // method leaves HeightRequest untouched.
            if (Device.RuntimePlatform == Device.iOS)
                ItemSelectorCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
        }
    }
}
