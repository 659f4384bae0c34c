using System.Collections.Generic;
using System.Net;

namespace Obsato.DotNetStandard.RestOfAfrica
{
    /// <summary>
    /// Immutable snapshot of an HTTP reply; every value is fixed by the constructor and nothing
    /// here checks that ContentLength matches the length of ContentBytes.
    /// </summary>
    public class HttpClientServiceResponse
    {
        public long ContentLength { get; }

        public bool IsSuccessStatusCode { get; }

        public HttpStatusCode StatusCode { get; }

        public string ReasonPhrase { get; }

        public IEnumerable<KeyValuePair<string, IEnumerable<string>>> Headers { get; }

        public byte[] ContentBytes { get; }

        /// <summary>
        ///     Create a wrapper class around the HttpClient response to be returned by the synchrhonous and asynchronous calls
        /// </summary>
        /// <param name="contentBytes">Response data in bytes array</param>
        /// <param name="contentLength">Complete length of the response data</param>
        /// <param name="isSuccessStatusCode">Status of the response</param>
        /// <param name="statusCode">Status code of the response</param>
        /// <param name="reasonPhrase">Optional message from the response</param>
        /// <param name="headers">Headers of the response</param>
        public HttpClientServiceResponse(byte[] contentBytes,
            long contentLength,
            bool isSuccessStatusCode,
            HttpStatusCode statusCode,
            string reasonPhrase,
            IEnumerable<KeyValuePair<string, IEnumerable<string>>> headers)
        {
            // Stored as passed, so a null array or header set stays null and callers must check
            // before reading.
            ContentBytes = contentBytes;
            ContentLength = contentLength;
            IsSuccessStatusCode = isSuccessStatusCode;
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            Headers = headers;
        }
    }
}
