using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.Selectors
{
    [MvxModalPresentation(WrapInNavigationPage = false)]
    public partial class SharedItemSelector : MvxContentPage<SharedItemSelectorViewModel>
    {
        #region Constructors
        public SharedItemSelector()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void OnSearchBarTextChanged(object sender, TextChangedEventArgs e)
        {
            // The command can be null when the view model offers no search; the search frame is
            // then hidden too. The raw text, possibly empty, is passed on unchanged, so clearing
            // the box is also a search.
            if (ViewModel.SearchCommand != null && ViewModel.SearchCommand.CanExecute(e.NewTextValue))
            {
                ViewModel.SearchCommand.Execute(e.NewTextValue);
            }
        }

        #endregion

        #region BindingContext Override Methods
        /// <summary>
        /// The base call comes first so that ViewModel reflects the new binding context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Based on my understanding of how CollectionView works on iOS:
            // If we don't set an explicit height for the CollectionView
            // on iPhones, it will render all items, but as the list gets
            // longer, rendering will slow until the list gets so long
            // it's unable to render any items at all.
            //
            // iPads don't have this issue but it doesn't harm anything
            // to do the same thing there, so we'll do it for both platforms
            // here.
            if (Device.RuntimePlatform == "iOS")
            {
                // Uses the full display height, in platform units, as a fixed height, so iOS never
                // sizes the list from its content. The value is read again each time the binding
                // context changes.
                ItemSelectorCollectionView.HeightRequest = DeviceDisplay.MainDisplayInfo.Height;
            }
        }
        #endregion
    }
}
