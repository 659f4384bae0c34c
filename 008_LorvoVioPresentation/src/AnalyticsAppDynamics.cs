/*
 * Sends analytics events to AppDynamics through an IAppDynamics instance resolved from the
 * MvvmCross container. Initialize must run first, because every other member dereferences
 * AppDynamicsAnalytics, which stays null until then.
 */
using MvvmCross;
using System;
using Xamarin.Library.Analytics.AppDynamics;

namespace LorvoVio.Presentation
{
    public class AnalyticsAppDynamics : IHandleAnalytics
    {
        string _currentFlow;

        public IAppDynamics AppDynamicsAnalytics { get; private set; } 

        public void Initialize() => AppDynamicsAnalytics = MvvmCross.Mvx.IoCProvider.Resolve<IAppDynamics>();

        /// <summary>
        /// Returns the tracker from LogBeginCall; methodName defaults to Execute for command
        /// logging.
        /// </summary>
        public IAppDynamicsCallTracker LogCommandStart(string className, string methodName = "Execute") =>
            AppDynamicsAnalytics.LogBeginCall(className, methodName);

        public void LogException(Exception exception) => LogExceptionHelper(exception);

        /// <summary>
        /// Handled and unhandled exceptions are both reported as critical errors.
        /// </summary>
        public void LogExceptionUnhandled(Exception exception) => LogExceptionHelper(exception);

        public void LogFlowStart(Flow flow, string flowDetails = null)
        {
            // The breadcrumb is the flow name plus Start, with " - details" added when the details
            // are not blank; for example, flow X with details abc gives "X Start - abc".
            string message = $"{flow.ToString()} Start";
            if (!string.IsNullOrWhiteSpace(flowDetails))
            {
                message += $" - {flowDetails}";
            }

            AppDynamicsAnalytics.LeaveBreadcrumb(message);
        }

        public void LogFlowEnd(Flow flow, string flowDetails = null)
        {
            string message = $"{flow.ToString()} End";
            if (!string.IsNullOrWhiteSpace(flowDetails))
            {
                message += $" - {flowDetails}";
            }

            AppDynamicsAnalytics.LeaveBreadcrumb(message);
        }

        void LogExceptionHelper(Exception exception) => AppDynamicsAnalytics.ReportCriticalError(exception);
    }
}
