using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// International transfers come in two flows. One uses SelectRecipientAndFromAccount with a
    /// payId (OP0530 to OP0533). The other is for a new recipient (OP0515 to OP0517).
    /// </summary>
    internal class InternationalTransfer : ServiceBase, IInternationalTransfer
    {
        public InternationalTransfer(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment)
            : base(requestManager, gatewayClientInformation, gatewayEnvironment) { }

        /// <summary>
        /// The initialize operation and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<InitializeResponse>> Initialize()
        {
            var requestData = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<InitializeResponse>("OP0530", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The select recipient and from account operation and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public async Task<GatewayClientResponse<SelectRecipientAndFromAccountResponse>> SelectRecipientAndFromAccount(SelectRecipientAndFromAccountRequest request)
        {
            // Unlike the other calls, only payId and frActNo are sent, and any other request
            // property is dropped. A new field must be added to this dictionary by hand. Null
            // values are allowed as dictionary values and pass on to SendRequest. Because the
            // method is async, a null request surfaces as a faulted task rather than as an
            // exception thrown by the call.
            var requestData = new Dictionary<string, string>
            {
                { "payId", request.PayId },
                { "frActNo", request.FrActNo }
            };

            GatewayClientInformation.IncludeInformation(requestData);

            // Awaiting here passes on the same result. The other methods return the gateway task
            // directly.
            return await RequestManager.SendRequest<SelectRecipientAndFromAccountResponse>("OP0531", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The validate operation and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<ValidateResponse>> Validate(ValidateRequest request)
        {
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<ValidateResponse>("OP0532", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The execute operation and is an asynchronous call.
        /// PIN & OTP should be pin block and other PII & the sensitive data should be encrypted
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<ExecuteResponse>> Execute(ExecuteRequest request)
        {
            // Execute and NewRecipientExecute both take ExecuteRequest, but they send different
            // operation codes and parse different response types. Swapping the code would parse a
            // reply into the wrong type.
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<ExecuteResponse>("OP0533", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The new recipient initialize and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<TransferOnceOffInitializeResponse>> NewRecipientInitialize(TransferOnceOffInitializeRequest request)
        {
            // Unlike Initialize, the new-recipient initialize sends request fields along with the
            // client information.
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<TransferOnceOffInitializeResponse>("OP0515", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The new recipient validate and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<TransferOnceOffValidateResponse>> NewRecipientValidate(TransferOnceOffValidateRequest request)
        {
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<TransferOnceOffValidateResponse>("OP0516", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The new recipient execute operation and is an asynchronous call.
        /// PIN & OTP should be pin block and other PII & the sensitive data should be encrypted
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<TransferOnceOffExecuteResponse>> NewRecipientExecute(ExecuteRequest request)
        {
            // As with Execute, the PIN block and any encryption must already be in the request.
            // This method passes the fields on unchanged.
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<TransferOnceOffExecuteResponse>("OP0517", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }
    }
}
