/*
 * Shows modal alerts on the page at the top of the main page's navigation stack, falling back to
 * the main page itself when that stack is empty. One Show overload takes action objects and runs
 * their callbacks after the user answers, while the other takes plain button captions and returns
 * the answer as a bool. ShowPermissionDeniedAlert follows the second pattern, with captions read
 * from the app resources.
 */
using Obsato.Xamarin.Platform;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// Display an alert to user by calling Show().
    /// </summary>
    public class Alert : IAlert
    {
        [Obsolete]
        public async Task Show(string title, string message, IAlertAction acceptAction, IAlertAction cancelAction = null)
        {
            var mainPage = Xamarin.Forms.Application.Current.MainPage;
            // Alerts are raised on the topmost pushed page so that they appear over whatever the
            // user is currently looking at.
            if (mainPage.Navigation != null)
            {
                var topPage = mainPage.Navigation.NavigationStack.LastOrDefault();
                if (topPage != null)
                {
                    mainPage = topPage;
                }
            }

            // A missing cancel action, or one with an empty title, gives a single-button alert;
            // once it is dismissed, the accept callback, if present, is invoked.
            if (string.IsNullOrEmpty(cancelAction?.Title))
            {
                await mainPage.DisplayAlert(title, message, acceptAction.Title);
                acceptAction?.Action?.Invoke();
            }
            else
            {
                // DisplayAlert returns true for the accept button and false for cancel, which
                // selects the callback to invoke.
                if (await mainPage.DisplayAlert(title, message, acceptAction.Title, cancelAction.Title))
                {
                    acceptAction?.Action?.Invoke();
                }
                else
                {
                    cancelAction?.Action?.Invoke();
                }
            }
        }

        /// <summary>
        /// Cancel comes before accept in this signature, but the two are passed to DisplayAlert in
        /// the order accept, cancel. The result is false whenever accept is null or empty, because
        /// then only one button is shown.
        /// </summary>
        public async Task<bool> Show(string title, string message, string cancel, string accept = null)
        {
            var mainPage = Xamarin.Forms.Application.Current.MainPage;
            if (mainPage.Navigation != null)
            {
                var topPage = mainPage.Navigation.NavigationStack.LastOrDefault();
                if (topPage != null)
                {
                    mainPage = topPage;
                }
            }

            bool result = false;
            if (string.IsNullOrEmpty(accept))
            {
                await mainPage.DisplayAlert(title, message, cancel);
            }
            else
            {
                result = await mainPage.DisplayAlert(title, message, accept, cancel);
            }

            return result;
        }

        public async Task<bool> ShowPermissionDeniedAlert()
        {
            string title = Resources.Resources.PermissionsAlertTitle;
            string message = Resources.Resources.PermissionsAlertMessage;
            string cancel = Resources.Resources.PermissionsAlertCancel;
            string accept = Resources.Resources.PermissionsAlertAccept;

            var mainPage = Xamarin.Forms.Application.Current.MainPage;
            if (mainPage.Navigation != null)
            {
                var topPage = mainPage.Navigation.NavigationStack.LastOrDefault();
                if (topPage != null)
                {
                    mainPage = topPage;
                }
            }

            bool result = false;
            // The resource captions decide the layout: an empty accept string gives a single
            // button and a false result.
            if (string.IsNullOrEmpty(accept))
            {
                await mainPage.DisplayAlert(title, message, cancel);
            }
            else
            {
                result = await mainPage.DisplayAlert(title, message, accept, cancel);
            }

            return result;
        }
    }
}
