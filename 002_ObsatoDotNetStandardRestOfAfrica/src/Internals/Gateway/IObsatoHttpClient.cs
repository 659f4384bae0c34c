/*
 * Abstracts the HTTP layer the gateway uses. It sends a request, reads a response as a stream or a
 * string, prints cookies for a URL, and adds correlation headers taken from an AppDynamics
 * tracker.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Library.Analytics.AppDynamics;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway
{
  internal interface IObsatoHttpClient
  {
    Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
    void PrintCookies(string url);
    Task<System.IO.Stream> GetResponseStream(HttpResponseMessage input);
    Task<string> GetResponseString(HttpResponseMessage input);
    void IncludeCorrelationHeaders(IAppDynamicsHttpTracker appDynamicsHttpTracker);
  }
}
