using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Obsato.Xamarin.Forms.View.Controls;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.MVVMCross
{
    /// <summary>
    /// Shows the views marked [MVVMCrossBottomSheetPresentation] in a bottom sheet over the current
    /// page, bound to their view model, and removes the sheet when the view model closes. A sheet
    /// the user dismisses (back, dragging it away) destroys its view model, so a navigation
    /// awaiting its result ends with none.
    /// </summary>
    public class ExtendedForPopupSharedViewPresenter
    {
        /// <summary>
        /// The popups shown and not yet closed, with their view models.
        /// </summary>
        private readonly Dictionary<PopupPage, IMvxViewModel> _shown = new Dictionary<PopupPage, IMvxViewModel>();

        private IDictionary<Type, MvxPresentationAttributeAction> _attributeTypesToActions;

        /// <summary>
        /// The attribute whose views this presenter shows.
        /// </summary>
        protected virtual Type PresentationAttributeType => typeof(MVVMCrossBottomSheetPresentationAttribute);

        /// <summary>
        /// Adds the show and close actions of the attribute to the platform presenter's
        /// dictionary. They run on the main thread.
        /// </summary>
        public void RegisterAttributeTypes(IDictionary<Type, MvxPresentationAttributeAction> attributeTypesToActionsDictionary)
        {
            _attributeTypesToActions = attributeTypesToActionsDictionary;
            attributeTypesToActionsDictionary[PresentationAttributeType] = new MvxPresentationAttributeAction
            {
                ShowAction = (viewType, attribute, request) => Device.InvokeOnMainThreadAsync(() => Show(viewType, attribute, request)),
                CloseAction = (viewModel, attribute) => Device.InvokeOnMainThreadAsync(() => Close(viewModel, attribute))
            };
        }

        /// <summary>
        /// The popup page that holds the view.
        /// </summary>
        protected virtual PopupPage CreatePopupPage(ContentView view)
        {
            return new BottomSheet { BottomSheetContent = view };
        }

        private async Task<bool> Show(Type viewType, MvxBasePresentationAttribute attribute, MvxViewModelRequest request)
        {
            // The Android presenter (005) gives every view without an attribute of its own the
            // bottom-sheet one; such a view that is a page is shown as a content page.
            if (typeof(Page).IsAssignableFrom(viewType))
            {
                var pageAttribute = new MvxContentPagePresentationAttribute { ViewType = viewType, ViewModelType = attribute.ViewModelType };
                return await _attributeTypesToActions[typeof(MvxContentPagePresentationAttribute)].ShowAction(viewType, pageAttribute, request);
            }

            var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance;
            var view = (ContentView)Activator.CreateInstance(viewType);
            view.BindingContext = viewModel;
            var popup = CreatePopupPage(view);
            popup.Appearing += (sender, e) => viewModel?.ViewAppearing();
            popup.Disappearing += OnPopupDisappearing;
            _shown[popup] = viewModel;
            await PopupNavigation.Instance.PushAsync(popup);
            return true;
        }

        private async Task<bool> Close(IMvxViewModel viewModel, MvxBasePresentationAttribute attribute)
        {
            if (typeof(Page).IsAssignableFrom(attribute.ViewType))
            {
                return await _attributeTypesToActions[typeof(MvxContentPagePresentationAttribute)].CloseAction(viewModel, attribute);
            }

            var popup = _shown.FirstOrDefault(shown => ReferenceEquals(shown.Value, viewModel)).Key;
            if (popup == null)
            {
                return false;
            }

            // Taken off the list first: the navigation service destroys the view model itself.
            _shown.Remove(popup);
            await PopupNavigation.Instance.RemovePageAsync(popup);
            return true;
        }

        private void OnPopupDisappearing(object sender, EventArgs e)
        {
            var popup = (PopupPage)sender;
            popup.Disappearing -= OnPopupDisappearing;
            if (_shown.Remove(popup, out var viewModel))
            {
                viewModel?.ViewDestroy(true);
            }
        }
    }
}
