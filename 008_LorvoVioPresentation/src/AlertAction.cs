/*
 * Immutable pair of a button caption and an optional asynchronous callback, used by the
 * action-based Alert.Show overload.
 */
using Obsato.Xamarin.Platform;
using System;
using System.Threading.Tasks;

namespace LorvoVio.Presentation
{
    public class AlertAction : IAlertAction
    {
        public string Title { get; }

        public Func<Task> Action { get; }

        public AlertAction(string title, Func<Task> action = null)
        {
            Title = title;
            Action = action;
        }
    }
}
