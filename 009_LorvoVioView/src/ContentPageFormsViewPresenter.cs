/*
 * Extends the MvvmCross Forms page presenter so that pages built for a view-model instance request
 * can get a secondary "Close" toolbar item. CreatePage lets the base class build the page, then
 * inspects the request's view model. One marker interface gets a built-in command that asks for
 * confirmation and pops back to the accounts view model; the other supplies its own CloseCommand.
 * GetCloseIcon picks the item's icon from the page type's presentation-style attribute.
 */
using MvvmCross;
using MvvmCross.Forms.Presenters;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using System;
using Obsato.Xamarin.Platform;
using LorvoVio.ViewModels;
using LorvoVio.Presentation;
using System.Reflection;
using LorvoVio.Presentation.Attributes;
using Xamarin.Forms;
using LorvoVio.ViewModel.ViewModels.Accounts;
using LorvoVio.View.Resources;

namespace LorvoVio.View
{
    public class ContentPageFormsViewPresenter : MvxFormsPagePresenter
    {
        public ContentPageFormsViewPresenter(IMvxFormsViewPresenter platformPresenter) : base(platformPresenter)
        {
        }

        public override Page CreatePage(Type viewType,
            MvxViewModelRequest request,
            MvxBasePresentationAttribute attribute)
        {
            // The base presenter builds the page; a null page is returned unchanged, with no
            // toolbar item added.
            Page page = base.CreatePage(viewType, request, attribute);
            if (page != null)
            {
                // Only instance requests carry the view-model object, so other request kinds never
                // get a Close item.
                if (request is MvxViewModelInstanceRequest instanceRequest)
                {
                    if (instanceRequest != null && instanceRequest.ViewModelInstance != null)
                    {
                        var viewModel = instanceRequest.ViewModelInstance;

                        // The first check wins, so a view model implementing both interfaces gets
                        // the confirmation command, not its own CloseCommand.
                        if (viewModel is IViewModelCloseCommandAware)
                        {
                            // The empty activation action is paired with the Command set in the
                            // initializer, which carries the real close behaviour; the item goes
                            // in the secondary order with priority 10.
                            var closeCommandButton = new ToolbarItem("Close", GetCloseIcon(viewType, page), () => { }, ToolbarItemOrder.Secondary, 10)
                            {
                                Command = new Command(async () =>
                                {
                                    // Navigation happens only when the alert resolves to true; the
                                    // title, message and both button texts come from view
                                    // resources.
                                    if (await Mvx.IoCProvider.Resolve<IAlert>().Show(
                                                    ViewResources.AlertDialogCancelTitle,
                                                    ViewResources.AlertDialogCancelMessage,
                                                    ViewResources.AlertDialogCancelButton,
                                                    ViewResources.AlertDialogAcceptButton))
                                    {
                                        // The activity indicator is shown before the pop and
                                        // hidden after it completes, so it covers the whole
                                        // navigation step.
                                        await Mvx.IoCProvider.Resolve<IActivityIndicator>().ShowAsync();
                                        await Mvx.IoCProvider.Resolve<IMvxNavigationService>().ChangePresentation(new MvxPopPresentationHint(typeof(AccountsViewModel), false));
                                        await Mvx.IoCProvider.Resolve<IActivityIndicator>().HideAsync(false);
                                    }
                                })
                            };
                            page.ToolbarItems.Add(closeCommandButton);
                        }
                        else if (viewModel is IViewModelCustomCloseCommandAware closeCommandAware)
                        {
                            var closeCommandButton = new ToolbarItem("Close", GetCloseIcon(viewType, page), () => { }, ToolbarItemOrder.Secondary, 10)
                            {
                                Command = closeCommandAware.CloseCommand
                            };
                            page.ToolbarItems.Add(closeCommandButton);
                        }
                    }
                }
            }
            return page;
        }

        /// <summary>
        /// Scans the page type's attributes, inherited ones included, and returns "closewhite" when
        /// any PresentationStyleAttribute has a white navigation bar tint; otherwise it returns
        /// "close".
        /// </summary>
        private string GetCloseIcon(Type pageType, Page page)
        {
            foreach (var att in pageType.GetCustomAttributes(true))
            {
                if (att is PresentationStyleAttribute presentationAttribute)
                {
                    var _white = Color.White;
                    if (_white.Equals(presentationAttribute.NavigationBarTintColor))
                    {
                        return "closewhite";
                    }
                }
            }
            return "close";
        }
    }
}
