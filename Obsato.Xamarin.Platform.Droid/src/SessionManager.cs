using System;
using System.Threading;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The gateway session's inactivity timer: it starts when the duration is set, restarts on each
    /// interaction, and raises EventOnGatewaySessionExpired once when it runs out, on a thread of
    /// the thread pool.
    /// </summary>
    public class SessionManager : ISessionManager
    {
        private readonly Timer _inactivityTimer;
        private int _gatewaySessionDuration;

        public SessionManager()
        {
            _inactivityTimer = new Timer(state => EventOnGatewaySessionExpired?.Invoke(this, EventArgs.Empty));
        }

        public int GatewaySessionDuration
        {
            get => _gatewaySessionDuration;
            set
            {
                _gatewaySessionDuration = value;
                InactivitySessionExtend();
            }
        }

        public event EventHandler EventOnGatewaySessionExpired;

        /// <summary>
        /// Does nothing until a duration is set.
        /// </summary>
        public void InactivitySessionExtend()
        {
            if (_gatewaySessionDuration > 0)
            {
                _inactivityTimer.Change(_gatewaySessionDuration, Timeout.Infinite);
            }
        }
    }
}
