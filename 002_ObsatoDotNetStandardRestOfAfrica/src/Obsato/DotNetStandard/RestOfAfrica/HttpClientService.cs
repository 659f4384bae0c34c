using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;

namespace Obsato.DotNetStandard.RestOfAfrica
{
    /// <summary>
    /// Sends the gateway's HTTP requests and returns each reply as an HttpClientServiceResponse.
    /// Every request is tracked in analytics (when analytics was given to the gateway client) from
    /// send to reply or failure, with the tracker's correlation headers on the request. Transport
    /// failures are thrown as they come; the request manager maps them.
    /// </summary>
    public class HttpClientService
    {
        private readonly IObsatoHttpClient _httpClient;

        public HttpClientService(ObsatoHttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Posts the content to the URL and reads the whole reply, whatever its status code.
        /// </summary>
        public async Task<HttpClientServiceResponse> PostAsync(string url, HttpContent content)
        {
            var uri = new Uri(url);
            var tracker = StateGatewayClient.Analytics?.CreateHttpTracker();
            tracker?.CreateHttpRequestTracker(uri);

            var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = content };
            if (tracker != null)
            {
                _httpClient.IncludeCorrelationHeaders(tracker);
            }

            HttpResponseMessage response;
            byte[] contentBytes;
            try
            {
                response = await _httpClient.SendAsync(request);
                using (var stream = await _httpClient.GetResponseStream(response))
                using (var buffer = new MemoryStream())
                {
                    await stream.CopyToAsync(buffer);
                    contentBytes = buffer.ToArray();
                }
            }
            catch (Exception exception)
            {
                tracker?.SetExceptionAndEndTracking(exception);
                throw;
            }

            using (response)
            {
                IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers = response.Headers.Concat(response.Content.Headers).ToList();
                tracker?.SetResponseAndEndTracking((int)response.StatusCode, response.ReasonPhrase, headers);
                _httpClient.PrintCookies(url);

                return new HttpClientServiceResponse(contentBytes, contentBytes.LongLength, response.IsSuccessStatusCode, response.StatusCode, response.ReasonPhrase, headers);
            }
        }
    }
}
