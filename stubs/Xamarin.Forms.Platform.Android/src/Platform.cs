// Stand-in for the Android platform of Xamarin.Forms.Platform.Android: what the renderers of the
// shown pages do for Forms, without drawing. Each time the main looper's queue drains it brings
// the pages' Appearing/Disappearing up to date with what is in view (the top modal, or the main
// page, and down through navigation, tabbed and flyout pages), creates the renderers of their
// views (so they have a platform: DisplayAlert and the like go through, and the app's renderers
// run), lays a page out on the screen when it comes into view, shows alerts and action sheets as
// Android dialogs, and hands back presses to the pages (an open flyout drawer closes on back).
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;
using FormsApplication = Xamarin.Forms.Application;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class Platform : Java.Lang.Object, MessageQueue.IIdleHandler
    {
        /// <summary>
        /// Renderers for an element (a page shown, or a list's item outside the pages' own tree):
        /// the element, its children and those added later get theirs.
        /// </summary>
        public static void CreateRendererWithContext(VisualElement element, global::Android.Content.Context context)
        {
            CreateRenderers(element, context);
            element.DescendantAdded += (sender, e) =>
            {
                if (e.Element is VisualElement visual)
                {
                    CreateRenderers(visual, context);
                }
            };
        }

        /// <summary>
        /// Each view without a renderer gets one, once: the one the app exports for its type
        /// (ExportRenderer), which is told of its element, else the platform's own, which draws
        /// nothing. Either way the view has a platform, so it lays out.
        /// </summary>
        private static void CreateRenderers(VisualElement element, global::Android.Content.Context context)
        {
            foreach (var visual in new[] { element }.Concat(element.Descendants()).OfType<VisualElement>().Where(v => !v.IsPlatformEnabled).ToList())
            {
                Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(visual, context)?.SetElement(visual);
                visual.IsPlatformEnabled = true;
            }
        }

        private readonly Activity _activity;
        private readonly FormsApplication _application;
        private readonly HashSet<FlyoutPage> _flyoutPages = new HashSet<FlyoutPage>();
        private List<Page> _shown = new List<Page>();
        private bool _closed;

        internal Platform(Activity activity, FormsApplication application)
        {
            _activity = activity;
            _application = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (sender, arguments) => ShowAlert(arguments));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (sender, arguments) => ShowActionSheet(arguments));
            Looper.MainLooper.Queue.AddIdleHandler(this);
        }

        public bool QueueIdle()
        {
            Update(_closed ? new List<Page>() : InView().ToList());
            return !_closed;
        }

        /// <summary>Back goes to the top modal (closed unless it handles back), else to the main page.</summary>
        public bool SendBackButtonPressed()
        {
            var mainPage = _application.MainPage;
            var top = mainPage?.Navigation.ModalStack.LastOrDefault();
            if (top != null)
            {
                if (!top.SendBackButtonPressed())
                {
                    mainPage.Navigation.PopModalAsync();
                }
                return true;
            }
            return mainPage?.SendBackButtonPressed() ?? false;
        }

        /// <summary>The activity has gone: its pages disappear, and it shows no more alerts.</summary>
        public void Close()
        {
            _closed = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
        }

        private void Update(List<Page> inView)
        {
            foreach (var page in Enumerable.Reverse(_shown).Where(p => !inView.Contains(p)))
            {
                page.SendDisappearing();
            }
            foreach (var page in inView.Where(p => !_shown.Contains(p)))
            {
                if (page is FlyoutPage flyoutPage && _flyoutPages.Add(flyoutPage))
                {
                    flyoutPage.BackButtonPressed += CloseDrawer;
                }
                // A page shown for the first time gets its views' renderers (those of pages within
                // it too, and of views added later); it fills the screen, and its views are laid
                // out within it.
                if (!page.IsPlatformEnabled)
                {
                    CreateRendererWithContext(page, _activity);
                }
                page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
                page.SendAppearing();
            }
            _shown = inView;
        }

        private static void CloseDrawer(object sender, BackButtonPressedEventArgs e)
        {
            var flyoutPage = (FlyoutPage)sender;
            if (flyoutPage.IsPresented && flyoutPage.CanChangeIsPresented)
            {
                flyoutPage.IsPresented = false;
                e.Handled = true;
            }
        }

        /// <summary>The pages in view, each container before what it shows.</summary>
        private IEnumerable<Page> InView()
        {
            var mainPage = _application.MainPage;
            var page = mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            return page == null ? Enumerable.Empty<Page>() : Within(page);
        }

        private static IEnumerable<Page> Within(Page page)
        {
            yield return page;
            IEnumerable<Page> children = page switch
            {
                FlyoutPage flyoutPage => new[] { flyoutPage.Flyout, flyoutPage.Detail },
                IPageContainer<Page> container => new[] { container.CurrentPage },
                _ => Enumerable.Empty<Page>()
            };
            foreach (var child in children.Where(c => c != null))
            {
                foreach (var inner in Within(child))
                {
                    yield return inner;
                }
            }
        }

        private void ShowAlert(AlertArguments arguments)
        {
            var dialog = new AlertDialog(_activity);
            dialog.SetTitle(arguments.Title);
            dialog.SetMessage(arguments.Message);
            if (arguments.Accept != null)
            {
                dialog.SetButton(arguments.Accept, (sender, e) => arguments.SetResult(true));
            }
            if (arguments.Cancel != null)
            {
                dialog.SetButton2(arguments.Cancel, (sender, e) => arguments.SetResult(false));
            }
            dialog.CancelEvent += (sender, e) => arguments.SetResult(false);
            dialog.Show();
        }

        /// <summary>The buttons are the dialog's items; cancel and destruction are its buttons.</summary>
        private void ShowActionSheet(ActionSheetArguments arguments)
        {
            var dialog = new AlertDialog(_activity);
            dialog.SetTitle(arguments.Title);
            var items = (arguments.Buttons ?? Enumerable.Empty<string>()).ToArray();
            dialog.SetItems(items, (sender, e) => arguments.SetResult(items[e.Which]));
            if (arguments.Cancel != null)
            {
                dialog.SetButton(arguments.Cancel, (sender, e) => arguments.SetResult(arguments.Cancel));
            }
            if (arguments.Destruction != null)
            {
                dialog.SetButton2(arguments.Destruction, (sender, e) => arguments.SetResult(arguments.Destruction));
            }
            dialog.CancelEvent += (sender, e) => arguments.SetResult(null);
            dialog.Show();
        }
    }
}
