/*
 * Base page for screens shown after a transaction, which block going back. On Android it hides the
 * navigation-bar back button, and on every platform it consumes the hardware back press.
 */
using LorvoVio.Presentation.Attributes;
using Xamarin.Forms;
using MvvmCross.ViewModels;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Shared
{
    [PresentationStyleAttribute("SecondaryNavigationBarNoBackButton")]
    public abstract class TransactionSuccessPage<T> : MvxContentPage<T> where T : MvxViewModel
    {
        protected TransactionSuccessPage()
        {
            if (Device.RuntimePlatform == "Android")
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        /// <summary>
        /// Returning true marks the press as handled, so the page stays open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
