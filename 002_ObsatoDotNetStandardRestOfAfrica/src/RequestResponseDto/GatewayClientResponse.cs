/*
 * Wraps a typed payload T with Id, Code, Message, IsInfo, IsSuccessful and response-type metadata.
 * The internal constructor and internal setters mean only this assembly can build and fill it,
 * while outside callers only read it. The extension below treats a null wrapper the same as a
 * failed one.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class GatewayClientResponse<T>
    {
        internal GatewayClientResponse()
        {
        }

        public T Content { get; internal set; }

        public string Id { get; internal set; }

        public string Code { get; internal set; }

        public string Message { get; internal set; }

        public bool IsInfo { get; internal set; }

        public bool IsSuccessful { get; internal set; }

        public GatewayClientResponseType GatewayClientResponseType { get; internal set; }
    }

    public static class GatewayClientResponseExtensions
    {
        /// <summary>
        /// Returns true when the wrapper is null or IsSuccessful is false, so callers can make one
        /// check before reading Content.
        /// </summary>
        public static bool IsNullOrUnsuccessful<T>(this GatewayClientResponse<T> response)
        {
            return response == null || !response.IsSuccessful;
        }
    }
}
