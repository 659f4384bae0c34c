/*
 * Sends the Pesalink calls of the gateway client. They fall into a transaction group (initiate
 * OP0503, validate OP0504, execute OP0505, mobile number verify OP0506) and a registration group
 * (get accounts OP0507, validate OP0508, execute OP0509, registration check OP0514). Each method
 * takes one request object and builds a string dictionary from it with RequestHelper. It lets
 * GatewayClientInformation add to that dictionary, then returns the Task from
 * RequestManager.SendRequest, passing the operation code, Key for both crypto-key arguments and
 * Environment.Url. No method takes extra parameters, and the class keeps no state or enforced call
 * order of its own.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PesaLink;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Internal implementation of IPesalink; the environment given to ServiceBase is a
    /// GatewayEnvironment, the same type the Payment service receives.
    /// </summary>
    internal class Pesalink : ServiceBase, IPesalink
    {
        /// <summary>
        /// The constructor only forwards its dependencies to ServiceBase.
        /// </summary>
        public Pesalink(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
        {

        }

        /// <summary>
        /// Requests a transaction Initiate
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkInitiateTransactionResponse>> TransactionInitiate(PesalinkInitiateTransactionRequest request)
        {
            // The method is not async, so an exception from building or filling the dictionary is
            // raised at the call rather than stored in the returned task.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0503, the first code of the transaction group.
            return RequestManager.SendRequest<PesalinkInitiateTransactionResponse>(RequestOperationUrl.OP0503_PesalinkInitiateTransaction, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests a transaction Mobile Number Verify
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkMobileNumberVerifyResponse>> TransactionMobileNumberVerify(PesalinkMobileNumberVerifyRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0506, although the methods around it in this class use 0503 to 0505.
            return RequestManager.SendRequest<PesalinkMobileNumberVerifyResponse>(RequestOperationUrl.OP0506_PesalinkMobileNumberVerify, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests a transaction Validate
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkTransactionValidateResponse>> TransactionValidate(PesalinkTransactionValidateRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0504 and returns PesalinkTransactionValidateResponse.
            return RequestManager.SendRequest<PesalinkTransactionValidateResponse>(RequestOperationUrl.OP0504_PesalinkTransactionValidate, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests a transaction Execute
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkTransactionExecuteResponse>> TransactionExecute(PesalinkTransactionExecuteRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0505 and returns PesalinkTransactionExecuteResponse.
            return RequestManager.SendRequest<PesalinkTransactionExecuteResponse>(RequestOperationUrl.OP0505_PesalinkTransactionExecute, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests a transaction isRegisteredForPesaLink Initiate
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkMobileNumberInitiateResponse>> IsRegisteredForPesaLink(PesalinkMobileNumberInitiateRequest request)
        {
            // Takes a PesalinkMobileNumberInitiateRequest and returns
            // PesalinkMobileNumberInitiateResponse, but uses the OP0514 registration-check code.
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            return RequestManager.SendRequest<PesalinkMobileNumberInitiateResponse>(RequestOperationUrl.OP0514_IsRegisteredForPesaLinkInitiate, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests registration get accounts
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkRegistrationGetAccountsResponse>> GetAccounts(PesalinkRegistrationGetAccountsRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0507, the first code of the registration group.
            return RequestManager.SendRequest<PesalinkRegistrationGetAccountsResponse>(RequestOperationUrl.OP0507_IsRegisteredForPesaLinkGetAccounts, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests registration verify
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkRegisterValidateResponse>> RegisterValidate(PesalinkRegisterValidateRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0508 and returns PesalinkRegisterValidateResponse.
            return RequestManager.SendRequest<PesalinkRegisterValidateResponse>(RequestOperationUrl.OP0508_IsRegisteredForPesaLinkValidate, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Requests register execute
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PesalinkRegisterExecuteResponse>> RegisterExecute(PesalinkRegisterExecuteRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // Goes to OP0509 and returns PesalinkRegisterExecuteResponse.
            return RequestManager.SendRequest<PesalinkRegisterExecuteResponse>(RequestOperationUrl.OP0509_IsRegisteredForPesaLinkExecute, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

    }
}
