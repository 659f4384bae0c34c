/*
 * Shows the branch code lookup as a modal page inside its own navigation page, with no back
 * button, bound to BranchCodeLookUpViewModel; on iOS it sets the item list's height request from
 * the display once a binding context arrives.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.NewRecipient.DomesticTransfer
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [MvxModalPresentation(WrapInNavigationPage = true)]
    public partial class BranchCodeLookUpPage : MvxContentPage<BranchCodeLookUpViewModel>
    {
        public BranchCodeLookUpPage()
        {
            InitializeComponent();

            // Hides the back button the wrapping navigation page would otherwise show.
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Runs on every binding context change, but only iOS gets the height request.
            if (Device.RuntimePlatform == Device.iOS)
                ItemsCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
        }
    }
}
