// Stand-in for MvvmCross.Forms, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    /// <summary>
    /// Shows view models as Forms pages on Application.Current.MainPage, as the presentation
    /// attribute on each page says: pushed on the navigation page in view, modal, tabbed root
    /// and tabs, master-detail root, master and detail. Its actions go into the platform
    /// presenter's attribute dictionary, where the project adds actions of its own; work on
    /// pages runs on the main thread.
    /// </summary>
    public class MvxFormsPagePresenter : MvxAttributeViewPresenter, IMvxFormsPagePresenter
    {
        private Application _observedApplication;

        public MvxFormsPagePresenter(IMvxFormsViewPresenter platformPresenter)
        {
            PlatformFormsPagePresenter = platformPresenter;
        }

        public IMvxFormsViewPresenter PlatformFormsPagePresenter { get; }

        /// <summary>The platform presenter's dictionary, which it shows and closes through.</summary>
        public override IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary =>
            PlatformFormsPagePresenter.AttributeTypesToActionsDictionary;

        public override void RegisterAttributeTypes()
        {
            // Only the content page, modal, tabbed and master-detail attributes get actions in
            // this stub, while MvvmCross also registers others, such as the carousel and
            // navigation page attributes.
            Register<MvxContentPagePresentationAttribute>(ShowContentPage);
            Register<MvxModalPresentationAttribute>(ShowModal);
            Register<MvxTabbedPagePresentationAttribute>(ShowTabbedPage);
            Register<MvxMasterDetailPagePresentationAttribute>(ShowMasterDetailPage);
        }

        public override MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType)
        {
            // Every view without an attribute is shown as a content page here, whatever its page
            // type; MvvmCross chooses the attribute from the page type and gives a tabbed or
            // master-detail page the root position.
            return new MvxContentPagePresentationAttribute();
        }

        public override async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is MvxPopPresentationHint popHint)
            {
                return await Device.InvokeOnMainThreadAsync(() => PopTo(popHint.ViewModelToPopTo, popHint.Animated));
            }
            return await base.ChangePresentation(hint);
        }

        /// <summary>
        /// Builds every page shown: the view with the request's view model as its binding
        /// context, and the attribute's title and icon.
        /// </summary>
        public virtual Page CreatePage(Type viewType, MvxViewModelRequest request, MvxBasePresentationAttribute attribute)
        {
            var page = (Page)Activator.CreateInstance(viewType);
            // Only an instance request gives the page its view model in this stub, and any other
            // request leaves the binding context null; MvvmCross loads the view model from the
            // request instead.
            page.BindingContext = (request as MvxViewModelInstanceRequest)?.ViewModelInstance;
            if (attribute is MvxPagePresentationAttribute pageAttribute)
            {
                if (pageAttribute.Title != null)
                {
                    page.Title = pageAttribute.Title;
                }
                if (pageAttribute.Icon != null)
                {
                    page.IconImageSource = pageAttribute.Icon;
                }
            }
            return page;
        }

        #region Showing

        private async Task<bool> ShowContentPage(Type viewType, MvxContentPagePresentationAttribute attribute, MvxViewModelRequest request)
        {
            var page = CreatePage(viewType, request, attribute);
            var navigationPage = Shown<NavigationPage>();
            if (attribute.NoHistory || navigationPage == null)
            {
                await SetMainPage(page, attribute.WrapInNavigationPage);
            }
            else
            {
                await navigationPage.PushAsync(page);
            }
            return true;
        }

        private async Task<bool> ShowModal(Type viewType, MvxModalPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var page = CreatePage(viewType, request, attribute);
            await FormsApplication.MainPage.Navigation.PushModalAsync(attribute.WrapInNavigationPage ? Wrap(page) : page);
            return true;
        }

        private async Task<bool> ShowTabbedPage(Type viewType, MvxTabbedPagePresentationAttribute attribute, MvxViewModelRequest request)
        {
            var page = CreatePage(viewType, request, attribute);
            if (attribute.Position == TabbedPosition.Root)
            {
                await SetMainPage(page, attribute.WrapInNavigationPage);
                return true;
            }
            var tabs = Shown<TabbedPage>() ?? throw new InvalidOperationException($"{viewType.Name} is a tab, but no tabbed page is shown.");
            tabs.Children.Add(attribute.WrapInNavigationPage ? Wrap(page) : page);
            return true;
        }

        private async Task<bool> ShowMasterDetailPage(Type viewType, MvxMasterDetailPagePresentationAttribute attribute, MvxViewModelRequest request)
        {
            var page = CreatePage(viewType, request, attribute);
            if (attribute.Position == MasterDetailPosition.Root)
            {
                // Forms wants both panes (the master with a title) before the page is shown; the
                // master and detail view models replace these.
                var root = (MasterDetailPage)page;
                root.Master ??= new ContentPage { Title = "Menu" };
                root.Detail ??= new ContentPage();
                await SetMainPage(root, attribute.WrapInNavigationPage);
                return true;
            }
            var host = Shown<MasterDetailPage>() ?? throw new InvalidOperationException($"{viewType.Name} is a master or detail, but no master-detail page is shown.");
            if (attribute.Position == MasterDetailPosition.Master)
            {
                host.Master = attribute.WrapInNavigationPage ? Wrap(page) : page;
                return true;
            }
            if (!attribute.NoHistory && host.Detail is NavigationPage detailNavigation)
            {
                await detailNavigation.PushAsync(page);
            }
            else
            {
                host.Detail = attribute.WrapInNavigationPage ? Wrap(page) : page;
            }
            host.IsPresented = false;
            return true;
        }

        /// <summary>Replaces the main page, closing the modals over it.</summary>
        private async Task SetMainPage(Page page, bool wrapInNavigationPage)
        {
            var application = FormsApplication;
            while (Modals.Count > 0)
            {
                await application.MainPage.Navigation.PopModalAsync(false);
            }
            application.MainPage = wrapInNavigationPage ? Wrap(page) : page;
        }

        private NavigationPage Wrap(Page page)
        {
            var navigationPage = new NavigationPage(page) { Title = page.Title, IconImageSource = page.IconImageSource };
            navigationPage.Popped += (sender, e) => Destroy(e.Page);
            return navigationPage;
        }

        #endregion

        #region Closing

        private async Task<bool> ClosePage(IMvxViewModel viewModel)
        {
            var page = AllPages().FirstOrDefault(p => p is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            if (page == null)
            {
                return false;
            }
            if (page.Parent is NavigationPage navigationPage && navigationPage.RootPage != page)
            {
                if (navigationPage.CurrentPage == page)
                {
                    await navigationPage.PopAsync();
                }
                else
                {
                    navigationPage.Navigation.RemovePage(page);
                }
                return true;
            }
            var shown = page.Parent as NavigationPage ?? page;
            if (Modals.LastOrDefault() == shown)
            {
                await FormsApplication.MainPage.Navigation.PopModalAsync();
                return true;
            }
            if (shown.Parent is TabbedPage tabs)
            {
                tabs.Children.Remove(shown);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the modals and pops the navigation pages above the page of the view model
        /// type, and selects it where it is a tab.
        /// </summary>
        private async Task<bool> PopTo(Type viewModelType, bool animated)
        {
            var target = AllPages().FirstOrDefault(p => p is IMvxView view && viewModelType.IsInstanceOfType(view.ViewModel));
            if (target == null)
            {
                return false;
            }
            while (Modals.Count > 0 && !Within(Modals[Modals.Count - 1]).Contains(target))
            {
                await FormsApplication.MainPage.Navigation.PopModalAsync(animated);
            }
            for (var child = target; child.Parent is Page parent; child = parent)
            {
                if (parent is NavigationPage navigationPage)
                {
                    while (navigationPage.CurrentPage != child)
                    {
                        await navigationPage.PopAsync(animated);
                    }
                }
                else if (parent is TabbedPage tabs)
                {
                    tabs.CurrentPage = child;
                }
            }
            return true;
        }

        /// <summary>A removed page's view models are destroyed, which ends a navigation awaiting their result.</summary>
        private static void Destroy(Page page)
        {
            foreach (var view in Within(page).OfType<IMvxView>())
            {
                view.ViewModel?.ViewDestroy(true);
            }
        }

        #endregion

        #region Pages

        private Application FormsApplication
        {
            get
            {
                // This stub shows pages on Application.Current, not on the platform presenter's
                // FormsApplication, which MvvmCross uses.
                var application = Application.Current;
                if (application != _observedApplication)
                {
                    // A modal closed by back is destroyed too.
                    application.ModalPopped += (sender, e) => Destroy(e.Modal);
                    _observedApplication = application;
                }
                return application;
            }
        }

        private IReadOnlyList<Page> Modals => FormsApplication.MainPage?.Navigation.ModalStack ?? new List<Page>();

        /// <summary>The innermost page of type T among those in view, from the top modal or the main page down.</summary>
        private T Shown<T>() where T : Page
        {
            T found = null;
            var page = Modals.LastOrDefault() ?? FormsApplication.MainPage;
            while (page != null)
            {
                found = page as T ?? found;
                page = page switch
                {
                    NavigationPage navigationPage => navigationPage.CurrentPage,
                    TabbedPage tabs => tabs.CurrentPage,
                    MasterDetailPage masterDetail => masterDetail.Detail,
                    _ => null
                };
            }
            return found;
        }

        /// <summary>Every page, modals from the top first, then the main page.</summary>
        private IEnumerable<Page> AllPages()
        {
            return Modals.Reverse().Append(FormsApplication.MainPage).SelectMany(Within);
        }

        private static IEnumerable<Page> Within(Page page)
        {
            if (page == null)
            {
                yield break;
            }
            yield return page;
            IEnumerable<Page> children = page switch
            {
                NavigationPage navigationPage => navigationPage.Navigation.NavigationStack.Reverse(),
                TabbedPage tabs => tabs.Children,
                MasterDetailPage masterDetail => new[] { masterDetail.Detail, masterDetail.Master },
                _ => Enumerable.Empty<Page>()
            };
            foreach (var child in children.ToList())
            {
                foreach (var inner in Within(child))
                {
                    yield return inner;
                }
            }
        }

        #endregion

        private void Register<TAttribute>(Func<Type, TAttribute, MvxViewModelRequest, Task<bool>> show)
            where TAttribute : MvxBasePresentationAttribute
        {
            AttributeTypesToActionsDictionary[typeof(TAttribute)] = new MvxPresentationAttributeAction
            {
                ShowAction = (viewType, attribute, request) =>
                    Device.InvokeOnMainThreadAsync(() => show(viewType, (TAttribute)attribute, request)),
                CloseAction = (viewModel, attribute) => Device.InvokeOnMainThreadAsync(() => ClosePage(viewModel))
            };
        }
    }
}
