/*
 * Tracks one HTTP request through the agent. CreateHttpRequestTracker must be called first,
 * because the other methods use _tracker, which is null until then. After that, one of the two end
 * methods records the outcome and calls ReportDone.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using AppDynamics.Agent;

namespace Xamarin.Library.Analytics.AppDynamics.Forms
{
	public class AppDymanicsHttpTracker : IAppDynamicsHttpTracker
	{
		IHttpRequestTracker _tracker;

		public void CreateHttpRequestTracker(Uri uri)
		{
			_tracker = HTTPRequestTracker.Create(uri);
		}

		public void SetExceptionAndEndTracking(Exception exception)
		{
			_tracker.Exception = exception;
			_tracker.ReportDone();
		}

		public void SetResponseAndEndTracking(
			int statusCode,
			string reasonPhrase,
			IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers)
		{
			_tracker.ResponseCode = statusCode;
			_tracker.StatusLine = reasonPhrase;
			_tracker.ResponseHeaderFields = headers;
			_tracker.ReportDone();
		}

		public void IncludeCorrelationHeaderItems(HttpRequestHeaders httpRequestHeaders)
		{
			// Headers from the agent's correlation header generator are added one value at a time,
			// so a header with several values keeps all of them.
			foreach (KeyValuePair<string, IList<string>> header in ServerCorrelationHeaders.Generate)
			{
				foreach (string value in header.Value)
				{
					httpRequestHeaders.Add(header.Key, value);
				}
			}
		}
	}
}
