using System;

namespace Xamarin.Library.Analytics.AppDynamics
{
	/// <summary>
	/// The analytics hooks the app calls: timed calls, user data, breadcrumbs, errors by severity
	/// and HTTP request tracking.
	/// </summary>
	public interface IAppDynamics
	{
		/// <summary>
		/// Starts timing a call; the returned tracker ends it.
		/// </summary>
		IAppDynamicsCallTracker LogBeginCall(string className, string methodName, params object[] arguments);

		void SetUserData(string key, string value);

		void LeaveBreadcrumb(string breadcrumb);

		void ReportCriticalError(Exception exception);

		void ReportWarningError(Exception exception);

		void ReportInfoError(Exception exception);

		/// <summary>
		/// A new tracker for one HTTP request.
		/// </summary>
		IAppDynamicsHttpTracker CreateHttpTracker();
	}
}
