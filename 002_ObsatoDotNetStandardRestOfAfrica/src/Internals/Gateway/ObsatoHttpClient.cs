using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Xamarin.Library.Analytics.AppDynamics;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway
{
  /// <summary>
  /// The one HTTP client of the gateway. Its cookie container carries the gateway session from
  /// the handshake on, its handler checks server certificates against the pins, and it goes
  /// through the device's proxy when one is set.
  /// </summary>
  public class ObsatoHttpClient : IObsatoHttpClient
  {
    private readonly CookieContainer _cookieContainer = new CookieContainer();
    private readonly HttpClient _httpClient;

    /// <summary>
    /// The tracker whose correlation headers go on the next request sent from the same call flow.
    /// It is held per flow, so requests sent at the same time keep their own headers.
    /// </summary>
    private readonly AsyncLocal<IAppDynamicsHttpTracker> _correlationTracker = new AsyncLocal<IAppDynamicsHttpTracker>();

    /// <summary>
    /// The proxy is used only when both host and port are given and the port is a number;
    /// otherwise requests go straight to the server.
    /// </summary>
    public ObsatoHttpClient(CertificatePinning certificatePinning, string proxyHost, string proxyPort)
    {
      var handler = new HttpClientHandler
      {
        CookieContainer = _cookieContainer,
        UseCookies = true,
        ServerCertificateCustomValidationCallback = certificatePinning.ValidateServerCertificate,
        UseProxy = false
      };

      if (!string.IsNullOrWhiteSpace(proxyHost) && int.TryParse(proxyPort, out var port))
      {
        handler.Proxy = new WebProxy(proxyHost, port);
        handler.UseProxy = true;
      }

      _httpClient = new HttpClient(handler);
    }

    public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
    {
      var tracker = _correlationTracker.Value;
      _correlationTracker.Value = null;
      tracker?.IncludeCorrelationHeaderItems(request.Headers);

      return _httpClient.SendAsync(request);
    }

    /// <summary>
    /// Logs the names of the cookies held for the URL; their values are the session and are not
    /// logged.
    /// </summary>
    public void PrintCookies(string url)
    {
      foreach (Cookie cookie in _cookieContainer.GetCookies(new Uri(url)))
      {
        Log.Print("Cookie " + cookie.Name + " for " + cookie.Domain + cookie.Path);
      }
    }

    public Task<Stream> GetResponseStream(HttpResponseMessage input)
    {
      return input.Content.ReadAsStreamAsync();
    }

    public Task<string> GetResponseString(HttpResponseMessage input)
    {
      return input.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// The headers are added to the next request that SendAsync sends in the same call flow.
    /// </summary>
    public void IncludeCorrelationHeaders(IAppDynamicsHttpTracker appDynamicsHttpTracker)
    {
      _correlationTracker.Value = appDynamicsHttpTracker;
    }
  }
}
