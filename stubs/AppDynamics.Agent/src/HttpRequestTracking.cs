// Stand-in for the AppDynamics.Agent SDK's HTTP request tracking: trackers take the response
// details and report nothing, and no correlation headers are generated.
using System;
using System.Collections.Generic;

namespace AppDynamics.Agent
{
	/// <summary>
	/// Makes a tracker for one HTTP request to the given URL.
	/// </summary>
	public static class HTTPRequestTracker
	{
		public static IHttpRequestTracker Create(Uri url)
		{
			return new RequestTracker();
		}

		private class RequestTracker : IHttpRequestTracker
		{
			public Exception Exception { get; set; }
			public int ResponseCode { get; set; }
			public string StatusLine { get; set; }
			public IEnumerable<KeyValuePair<string, IEnumerable<string>>> ResponseHeaderFields { get; set; }

			public void ReportDone()
			{
			}
		}
	}

	/// <summary>
	/// One tracked HTTP request: either the exception or the response fields are set, then
	/// ReportDone ends it.
	/// </summary>
	public interface IHttpRequestTracker
	{
		Exception Exception { get; set; }
		int ResponseCode { get; set; }
		string StatusLine { get; set; }
		IEnumerable<KeyValuePair<string, IEnumerable<string>>> ResponseHeaderFields { get; set; }
		void ReportDone();
	}

	/// <summary>
	/// The headers that let the server side join a request to the app's trace; none here.
	/// </summary>
	public static class ServerCorrelationHeaders
	{
		public static IDictionary<string, IList<string>> Generate
		{
			get { return new Dictionary<string, IList<string>>(); }
		}
	}
}
