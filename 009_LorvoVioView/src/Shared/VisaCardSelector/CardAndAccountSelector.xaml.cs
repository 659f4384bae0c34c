/*
 * Page bound to CardAndAccountSelectorViewModel and shown modally inside a navigation page.
 * Whenever its binding context changes on iOS, it gives the item collection view a fixed height
 * taken from the main display.
 */
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace LorvoVio.View.Shared.VisaCardSelector
{
    [MvxModalPresentation(WrapInNavigationPage = true)]
    public partial class CardAndAccountSelector : MvxContentPage<CardAndAccountSelectorViewModel>
    {
        public CardAndAccountSelector ()
        {
            // Builds the XAML controls, including ItemSelectorCollectionView, which must exist
            // before OnBindingContextChanged reads it.
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
           // The base call passes the new context on to child elements before the height is
           // adjusted.
           base.OnBindingContextChanged();

           // Other platforms keep the collection view's layout-driven height.
           if (Device.RuntimePlatform == Device.iOS)
           {
               //Device Orientation Change - CollectionView change width/height ratio 
               // https://github.com/dotnet/maui/issues/1646
               // Workaround by setting explicit height
               ItemSelectorCollectionView.HeightRequest =
                   DeviceDisplay.MainDisplayInfo.Height;
           }
        }
    }
}
