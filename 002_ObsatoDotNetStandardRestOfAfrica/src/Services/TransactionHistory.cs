/*
 * Sends transaction history and transaction detail requests to the gateway through the inherited
 * request manager. Both methods take the same steps. They turn the request object into a string
 * dictionary, add the client information to it, and pass it to SendRequest. The call also gets an
 * operation code, the Key crypto method for both request and response, and the environment URL.
 * The two methods differ only in the operation code and the response type.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    /// <inheritdoc cref="ITransactionHistory"/>
    internal class TransactionHistory : ServiceBase, ITransactionHistory
    {
        /// <inheritdoc />
        public TransactionHistory(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
        {
        }

        /// <inheritdoc cref="ITransactionHistory.GetTransactionHistory"/>
        public Task<GatewayClientResponse<TransactionHistoryResponse>> GetTransactionHistory(TransactionHistoryRequest request)        
        {
            var requestStringDictionary = RequestHelper.GetStringDictionary(request);
            // The client information is merged into the same dictionary that SendRequest receives,
            // so this step has to come before the send.
            GatewayClientInformation.IncludeInformation(requestStringDictionary);
            // The task is returned without being awaited, so the caller awaits the gateway
            // response.
            return RequestManager.SendRequest<TransactionHistoryResponse>("OP0221",
                requestStringDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <inheritdoc cref="ITransactionHistory.GetTransactionDetails"/>
        public Task<GatewayClientResponse<TransactionHistoryDetailsResponse>> GetTransactionDetails(TransactionHistoryRequest request)        
        {
            var requestStringDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestStringDictionary);
            // The call matches GetTransactionHistory except for operation code OP0222 and the
            // details response type.
            return RequestManager.SendRequest<TransactionHistoryDetailsResponse>("OP0222",
                requestStringDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }
}
