/*
 * Base for commands whose async work runs behind an activity indicator resolved from the MvvmCross
 * container. Execute logs a command start, disables the command and checks MayContinueWithExecute.
 * It then shows the indicator, awaits ExecuteImplementationAsync, hides the indicator and runs
 * PostActivityIndicatorAction. A failure is stored in Exception, hides the indicator if it is
 * still showing and goes to ExceptionHandler. The finally block re-enables the command and ends
 * the call tracker.
 */
using Obsato.Xamarin.Platform;
using LorvoVio.Presentation.Resources;
using MvvmCross;
using System;
using System.Threading.Tasks;
using Xamarin.Library.Analytics.AppDynamics;

namespace LorvoVio.Presentation.Executables
{
    public abstract class CommandBaseActivityIndicatorAsync : CommandBase
    {
        protected CommandBaseActivityIndicatorAsync() : this("")
        {
        }

        protected CommandBaseActivityIndicatorAsync(string label = "") : base(label)
        {
        }

        public abstract Task ExecuteImplementationAsync(object parameter);

        public Exception Exception { get; private set; }

        public Action<object> PostActivityIndicatorAction { get; set; }

        /// <summary>
        /// Because Execute is async void, callers cannot await it. They see the outcome only
        /// through IsEnabled and Exception.
        /// </summary>
        public override async void Execute(object parameter)
        {
            Exception = null;
            var activityIndicator = Mvx.IoCProvider.Resolve<IActivityIndicator>();
            IAppDynamicsCallTracker callTracker = null;

            try
            {
                callTracker = GetAnalyticsProvider().LogCommandStart(GetType().FullName, "Execute");

                IsEnabled = false;

                if (MayContinueWithExecute())
                {
                    await activityIndicator.ShowAsync();

                    await ExecuteImplementationAsync(parameter);

                    await activityIndicator.HideAsync(true);

                    // The action runs only after a successful implementation and after the
                    // indicator is hidden. It is skipped when MayContinueWithExecute is false or
                    // an exception is thrown.
                    PostActivityIndicatorAction?.Invoke(parameter);
                }
            }
            catch (Exception exception)
            {
                Exception = exception;
                if (activityIndicator.IsShowing)
                {
                    await activityIndicator.HideAsync(true);
                }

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
