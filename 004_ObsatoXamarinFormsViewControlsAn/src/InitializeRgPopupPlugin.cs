using System;

using Android.Content;

using Rg.Plugins.Popup;

namespace Obsato.Xamarin.Forms.View.Controls.Android
{
    /// <summary>
    /// https://github.com/rotorgames/Rg.Plugins.Popup
    /// </summary>
    public static class InitializeRgPopupPlugin
    {
        /// <summary>
        /// Must be initalized from the MainActivity. Xamarin.Essentials must be initialized first.
        /// </summary>
        public static void Initialize(Context context)
        {
            // Popup.Init receives the activity context and runs once at startup, before any popup
            // is shown.
            Popup.Init(context);
        }

        /// <summary>
        /// Must be called using a OnBackPressed override from the MainActivity where needed.
        /// </summary>
        public static void SendBackPressed(Action backPressedHandler = null)
        {
            // Forwards the back press to the popup library. The handler is optional and may be
            // null.
            Popup.SendBackPressed(backPressedHandler);
        }
    }
}
