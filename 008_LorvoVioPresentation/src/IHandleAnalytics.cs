using System;
using Xamarin.Library.Analytics.AppDynamics;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// The app's analytics: command calls, exceptions and the start and end of each flow.
    /// </summary>
    public interface IHandleAnalytics
    {
        void Initialize();

        /// <summary>
        /// Starts tracking one call; the caller reports its end on the returned tracker.
        /// </summary>
        IAppDynamicsCallTracker LogCommandStart(string className, string methodName = "Execute");

        void LogException(Exception exception);

        void LogExceptionUnhandled(Exception exception);

        void LogFlowStart(Flow flow, string flowDetails = null);

        void LogFlowEnd(Flow flow, string flowDetails = null);
    }
}
