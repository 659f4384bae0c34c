using System;
using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// One button of an alert: its label and what runs when it is tapped.
    /// </summary>
    public interface IAlertAction
    {
        /// <summary>The button's label.</summary>
        string Title { get; }

        /// <summary>Runs when the button is tapped; null only closes the alert.</summary>
        Func<Task> Action { get; }
    }
}
