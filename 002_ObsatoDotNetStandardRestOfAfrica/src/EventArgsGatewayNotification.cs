/*
 * Carries a gateway notification kind and message to event subscribers; the message-only
 * constructor defaults the kind to General, which is how response processing raises notifications
 * for codes it does not treat as errors.
 */
using System;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public class EventArgsGatewayNotification : EventArgs
    {
        public GatewayNotificationType GatewayInfoNotificationType { get; }

        public string Message { get; }

        /// <summary>
        /// eventargs containing the notification information.
        /// </summary>
        public EventArgsGatewayNotification(GatewayNotificationType infoNotificationType, string message)
        {
            GatewayInfoNotificationType = infoNotificationType;
            Message = message;
        }

        /// <summary>
        /// Eventargs for notifications
        /// </summary>
        public EventArgsGatewayNotification(string message) : this(GatewayNotificationType.General, message)
        {
        }
    }
}
