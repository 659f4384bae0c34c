/*
 * Shows a modal page, without a navigation wrapper, bound to SharedAccountSelectorViewModel; on
 * iOS it sets the accounts list's height to the main display's height.
 */
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.Selectors
{
    [MvxModalPresentation(WrapInNavigationPage = false)]
    public partial class SharedAccountSelector : MvxContentPage<SharedAccountSelectorViewModel>
    {
        public SharedAccountSelector()
        {
            // Builds the XAML tree, which creates AccountsCollectionView.
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs again on every binding context change; other platforms keep their layout
            // height.
            if (Device.RuntimePlatform == Device.iOS)
                AccountsCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
        }
    }
}
