/*
 * Modal page, not wrapped in a navigation page, for the swift code selector view model; on iOS it
 * sets its collection view's height request to the main display height.
 */
using LorvoVio.ViewModel.Shared.ViewModels.SharedSwiftCodeSelector;

using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.Selectors
{
    [MvxModalPresentationAttribute(WrapInNavigationPage = false)]
    public partial class SharedSwiftCodeSelector : MvxContentPage<SharedSwiftCodeSelectorViewModel>
    {
        public SharedSwiftCodeSelector()
        {
            InitializeComponent();
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Other platforms keep whatever height the markup gives.
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Re-read on every binding context change, not once in the constructor.
                SwiftCodesCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
            }
        }
    }
}
