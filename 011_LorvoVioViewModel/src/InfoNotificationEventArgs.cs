using System;

namespace LorvoVio.ViewModel
{
    /// <summary>
    /// Carries a notification type and message to the app; both are read-only after construction.
    /// </summary>
    public class InfoNotificationEventArgs : EventArgs
    {
        public InfoNotificationType InfoNotificationType { get; }
        public string Message { get; }

        public InfoNotificationEventArgs(InfoNotificationType infoNotificationType, string message)
        {
            InfoNotificationType = infoNotificationType;
            Message = message;
        }
    }
}
