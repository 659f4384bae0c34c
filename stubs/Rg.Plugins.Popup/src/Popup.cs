// Stand-in for Rg.Plugins.Popup's Android entry point (same assembly in the package): set up by the
// main activity, and asked first when the user presses back.
using System;
using System.Linq;
using Android.Content;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context)
        {
        }

        /// <summary>
        /// Back goes to the top popup first: unless the popup handles it itself, the popup closes.
        /// With no popup on screen, the handler runs. True when a popup took the press.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (top == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }

            if (!top.SendBackButtonPressed())
            {
                PopupNavigation.Instance.RemovePageAsync(top);
            }

            return true;
        }
    }
}
