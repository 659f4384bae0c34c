// Stand-in for the AppDynamics mobile analytics SDK (AppDynamics.Agent), which no registry serves
// here. It holds only the members the app calls and records nothing: calls, breadcrumbs, user data
// and errors are accepted and dropped.
using System;

namespace AppDynamics.Agent
{
	/// <summary>
	/// The SDK's static entry point; every call is accepted and nothing is recorded.
	/// </summary>
	public static class Instrumentation
	{
		public static bool enableAggregateExceptionReporting;

		public static void InitWithConfiguration(AgentConfiguration configuration)
		{
		}

		public static ICallTracker BeginCall(string className, string methodName, params object[] args)
		{
			return new CallTracker();
		}

		public static void SetUserData(string key, string value)
		{
		}

		public static void LeaveBreadcrumb(string breadcrumb, BreadcrumbVisibility visibility)
		{
		}

		public static void ReportError(Exception exception, ErrorSeverityLevel severityLevel)
		{
		}

		private class CallTracker : ICallTracker
		{
			public void ReportCallEnded()
			{
			}
		}
	}

	/// <summary>
	/// A method call being timed, from BeginCall until ReportCallEnded.
	/// </summary>
	public interface ICallTracker
	{
		void ReportCallEnded();
	}

	public enum BreadcrumbVisibility
	{
		VisibilityServerOnly
	}

	public enum ErrorSeverityLevel
	{
		SeverityInfo,
		SeverityWarning,
		SeverityCritical
	}
}
