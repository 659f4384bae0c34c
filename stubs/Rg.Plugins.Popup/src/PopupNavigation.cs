// Stand-in for Rg.Plugins.Popup's popup navigation: the stack of popup pages shown over the app.
// A pushed page joins the app (its parent is the Application) and gets its appearing and
// disappearing calls as a page shown by the platform does.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Exceptions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        /// <summary>Raised with the navigation as sender and the pushed page in its arguments, once it is on screen.</summary>
        event EventHandler<PopupNavigationEventArgs> Pushed;

        /// <summary>Raised with the navigation as sender and the leaving page in its arguments, before it leaves.</summary>
        event EventHandler<PopupNavigationEventArgs> Popping;

        /// <summary>Bottom first; the last page is the one on top.</summary>
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        /// <summary>Removes the top page; does nothing when the stack is empty.</summary>
        Task PopAsync(bool animate = true);

        /// <summary>Removes the page wherever it is in the stack; does nothing when it is not there.</summary>
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }

        public bool IsAnimated { get; }
    }
}

namespace Rg.Plugins.Popup.Exceptions
{
    /// <summary>
    /// The stack was asked for something its state does not allow, e.g. to push a page twice.
    /// </summary>
    public class RGPopupStackInvalidException : Exception
    {
        public RGPopupStackInvalidException(string message) : base(message)
        {
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationStack();
    }

    internal sealed class PopupNavigationStack : IPopupNavigation
    {
        private readonly List<PopupPage> _pages = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushed;

        public event EventHandler<PopupNavigationEventArgs> Popping;

        public IReadOnlyList<PopupPage> PopupStack => _pages.AsReadOnly();

        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            if (_pages.Contains(page))
            {
                throw new RGPopupStackInvalidException("The page is already in the popup stack.");
            }

            _pages.Add(page);
            page.Parent = Application.Current;
            page.SendAppearing();

            var animation = animate && page.IsAnimationEnabled ? page.Animation : null;
            if (animation != null)
            {
                animation.Preparing(page.Content, page);
                await animation.Appearing(page.Content, page);
            }

            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        public Task PopAsync(bool animate = true)
        {
            return _pages.Count == 0 ? Task.CompletedTask : RemovePageAsync(_pages[_pages.Count - 1], animate);
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null || !_pages.Contains(page))
            {
                return;
            }

            Popping?.Invoke(this, new PopupNavigationEventArgs(page, animate));

            var animation = animate && page.IsAnimationEnabled ? page.Animation : null;
            if (animation != null)
            {
                await animation.Disappearing(page.Content, page);
            }

            _pages.Remove(page);
            page.SendDisappearing();
            page.Parent = null;
            page.SendDisappearingAnimationEnd();
        }
    }
}
