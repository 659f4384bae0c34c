using System;
using Xamarin.Library.Analytics.AppDynamics;

namespace LorvoVio.Presentation.Executables
{
    /// <summary>
    /// Base for commands whose work is synchronous. Execute logs a command start, disables the
    /// command and calls ExecuteImplementation when MayContinueWithExecute allows it. It routes
    /// exceptions to ExceptionHandler, then re-enables the command and ends the call tracker.
    /// </summary>
    public abstract class CommandBaseSynchronous : CommandBase
    {
        protected CommandBaseSynchronous(string label = "") : base(label)
        {
        }

        public abstract void ExecuteImplementation(object parameter);

        /// <summary>
        /// Execute is async only so it can await HandleException. On success it completes before
        /// returning to the caller.
        /// </summary>
        public override async void Execute(object parameter)
        {
            IAppDynamicsCallTracker callTracker = null;

            try
            {
                callTracker = GetAnalyticsProvider().LogCommandStart(GetType().FullName, "Execute");

                IsEnabled = false;

                if (MayContinueWithExecute())
                {
                    ExecuteImplementation(parameter);
                }
            }
            catch(Exception exception)
            {
                await ExceptionHandler.HandleException(exception);
            }
            finally
            {
                IsEnabled = true;
                callTracker?.ReportCallEnded();
            }
        }
    }
}
