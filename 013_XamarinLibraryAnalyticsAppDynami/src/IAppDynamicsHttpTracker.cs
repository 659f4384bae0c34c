using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Xamarin.Library.Analytics.AppDynamics
{
	/// <summary>
	/// Tracks one HTTP request: CreateHttpRequestTracker starts it, and either
	/// SetExceptionAndEndTracking or SetResponseAndEndTracking ends it.
	/// </summary>
	public interface IAppDynamicsHttpTracker
	{
		void CreateHttpRequestTracker(Uri uri);

		void SetExceptionAndEndTracking(Exception exception);

		void SetResponseAndEndTracking(
			int statusCode,
			string reasonPhrase,
			IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers);

		/// <summary>
		/// Adds the headers that let the server side join the request to the app's trace.
		/// </summary>
		void IncludeCorrelationHeaderItems(HttpRequestHeaders httpRequestHeaders);
	}
}
