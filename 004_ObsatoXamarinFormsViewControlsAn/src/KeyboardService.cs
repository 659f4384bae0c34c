/*
 * Registers an IKeyboardService with the Forms DependencyService that hides the soft keyboard for
 * the current activity's window, as tracked by Xamarin.Essentials.
 */
using Obsato.Xamarin.Forms.View.Controls.Internal;

using Android.Content;
using Android.Views.InputMethods;

using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(Obsato.Xamarin.Forms.View.Controls.Android.KeyboardService))]
namespace Obsato.Xamarin.Forms.View.Controls.Android
{
    public class KeyboardService : IKeyboardService
    {
        public void DismissKeyboard()
        {
            var im = InputMethodManager.FromContext(global::Xamarin.Essentials.Platform.CurrentActivity);
            // NotAlways leaves a keyboard the user opened explicitly on screen.
            im.HideSoftInputFromWindow(global::Xamarin.Essentials.Platform.CurrentActivity.Window.DecorView.WindowToken, HideSoftInputFlags.NotAlways);
        }
    }
}
