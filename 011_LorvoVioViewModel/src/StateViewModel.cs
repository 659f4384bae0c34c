using System;
using LorvoVio.Model;
using LorvoVio.Presentation;

namespace LorvoVio.ViewModel
{
    /// <summary>
    /// Holds view-model wide state; Initialise must run after StateModel.Initialise and before any
    /// view model reads Analytics.
    /// </summary>
    public static class StateViewModel
    {
        public static IHandleAnalytics Analytics { get; private set; }

        /// <summary>
        /// Raised for each notification of the model, which the app shows to the user.
        /// </summary>
        public static event EventHandler<InfoNotificationEventArgs> ViewModelInfoNotification;

        public static void Initialise(IHandleAnalytics analytics)
        {
            Analytics = analytics;

            // Removed first so a second initialisation does not pass each notification on twice.
            StateModel.Event -= OnModelEvent;
            StateModel.Event += OnModelEvent;
        }

        /// <summary>
        /// Every model notification is general, so each one is shown in an alert.
        /// </summary>
        private static void OnModelEvent(object sender, EventArgs arguments)
        {
            if (arguments is EventArgsNotification notification)
            {
                ViewModelInfoNotification?.Invoke(null, new InfoNotificationEventArgs(InfoNotificationType.InfoDisplayAlert, notification.Message));
            }
        }
    }
}
