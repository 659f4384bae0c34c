/*
 * Base for commands whose work is awaited without any progress display. Execute logs a command
 * start, disables the command and awaits ExecuteImplementationAsync only when
 * MayContinueWithExecute allows it. Exceptions go to ExceptionHandler, and the finally block
 * re-enables the command and ends the call tracker.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Library.Analytics.AppDynamics;

namespace LorvoVio.Presentation.Executables
{
    public abstract class CommandBaseAsynchronous : CommandBase
    {
        protected CommandBaseAsynchronous(string label = "") : base(label)
        {
        }

        public abstract Task ExecuteImplementationAsync(object parameter);

        public override async void Execute(object parameter)
        {
            IAppDynamicsCallTracker callTracker = null;

            try
            {
                callTracker = GetAnalyticsProvider().LogCommandStart(GetType().FullName, "Execute");

                // The command stays disabled for the whole await, so a second tap cannot start
                // another run until this one finishes.
                IsEnabled = false;

                if (MayContinueWithExecute())
                {
                    await ExecuteImplementationAsync(parameter);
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
