using System;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Keeps the gateway session alive while the user is active. Each user interaction restarts
    /// the inactivity timer; when the timer runs out, EventOnGatewaySessionExpired is raised.
    /// </summary>
    public interface ISessionManager
    {
        /// <summary>The inactivity time after which the session expired event is raised, in milliseconds.</summary>
        int GatewaySessionDuration { get; set; }

        /// <summary>Raised when no interaction restarted the timer within GatewaySessionDuration.</summary>
        event EventHandler EventOnGatewaySessionExpired;

        /// <summary>Restarts the inactivity timer; called on every key or touch.</summary>
        void InactivitySessionExtend();
    }
}
