/*
 * Implements IAppDynamics by forwarding each call to the AppDynamics agent's static
 * Instrumentation API. Breadcrumbs are sent with server-only visibility. Exceptions are reported
 * at critical, warning or info severity, depending on which method is called. Call and HTTP
 * tracking return wrapper objects from the Forms namespace.
 */
using System;
using System.Net.Http.Headers;
using AppDynamics.Agent;

namespace Xamarin.Library.Analytics.AppDynamics
{
	public class AppDynamicsAnalytics : IAppDynamics
	{
		public IAppDynamicsCallTracker LogBeginCall(string className, string methodName, params object[] arguments)
		{
			// The agent's call tracker is wrapped so callers end the call through ReportCallEnded.
			return new Forms.AppDynamicsCallTracker(Instrumentation.BeginCall(className, methodName, arguments));
		}

		public void SetUserData(string key, string value)
		{
			Instrumentation.SetUserData(key, value);
		}

		public void LeaveBreadcrumb(string breadcrumb)
		{
			Instrumentation.LeaveBreadcrumb(breadcrumb, BreadcrumbVisibility.VisibilityServerOnly);
		}

		public void ReportCriticalError(Exception exception)
		{
			Instrumentation.ReportError(exception, ErrorSeverityLevel.SeverityCritical);
		}

		public void ReportWarningError(Exception exception)
		{
			Instrumentation.ReportError(exception, ErrorSeverityLevel.SeverityWarning);
		}

		public void ReportInfoError(Exception exception)
		{
			Instrumentation.ReportError(exception, ErrorSeverityLevel.SeverityInfo);
		}

		public IAppDynamicsHttpTracker CreateHttpTracker()
		{
			// Each call returns a new tracker with no request attached; CreateHttpRequestTracker
			// must run before its other methods.
			return new Forms.AppDymanicsHttpTracker();
		}
	}
}
