using System;
using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Shows a message to the user over the current page.
    /// </summary>
    public interface IAlert
    {
        /// <summary>Shows the alert with one or two buttons and runs the tapped button's action.</summary>
        [Obsolete]
        Task Show(string title, string message, IAlertAction acceptAction, IAlertAction cancelAction = null);

        /// <summary>Shows the alert; true when the accept button was tapped.</summary>
        Task<bool> Show(string title, string message, string cancel, string accept = null);

        /// <summary>Tells the user a permission the app needs was denied; true when the user accepts.</summary>
        Task<bool> ShowPermissionDeniedAlert();
    }
}
