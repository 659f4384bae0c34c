/*
 * Event payload carrying a notification type and a message, both fixed at construction.
 */
using System;

namespace LorvoVio.Model
{
    public class EventArgsNotification : EventArgs
    {
        public NotificationType InfoNotificationType { get; }
        public string Message { get; }

		public EventArgsNotification(NotificationType notificationType, string message)
		{
			InfoNotificationType = notificationType;
			Message = message;
		}
    }

}
