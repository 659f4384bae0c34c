// Stand-in for Rg.Plugins.Popup's PopupPage: a page shown over the current page by the popup stack.
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>
        /// How the page enters and leaves; null shows and hides it at once.
        /// </summary>
        public IPopupAnimation Animation { get; set; }

        public bool IsAnimationEnabled { get; set; } = true;

        /// <summary>
        /// Whether the page keeps clear of the system bars on the sides SystemPaddingSides names.
        /// </summary>
        public bool HasSystemPadding { get; set; } = true;

        public PaddingSide SystemPaddingSides { get; set; } = PaddingSide.All;

        /// <summary>
        /// The space the system bars take. The device stand-in draws no system bars, so it is zero.
        /// </summary>
        public Thickness SystemPadding { get; }

        /// <summary>
        /// Back closes the popup (Popup.SendBackPressed) unless the page handles it itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        /// <summary>
        /// Called by the stack once the page has left the screen.
        /// </summary>
        protected virtual void OnDisappearingAnimationEnd()
        {
        }

        internal void SendDisappearingAnimationEnd()
        {
            OnDisappearingAnimationEnd();
        }
    }
}
