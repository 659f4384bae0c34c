/*
 * Wraps the gateway's beneficiary and recipient calls as async methods. Each method builds a
 * string dictionary, adds the client information to it and hands it to the shared RequestManager
 * with its own operation code. Methods that take a request object flatten it through
 * RequestHelper.GetStringDictionary, and the parameterless ones start from an empty dictionary.
 * Every call passes RequestResponseCryptoKeyMethod.Key in both key-method positions and targets
 * Environment.Url. The class keeps no state between calls, so it enforces no order among the add,
 * review and save methods.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Implements IBeneficiaryManagement and declares no fields of its own; every method follows
    /// the same flatten, include and send sequence.
    /// </summary>
    internal class BeneficiaryManagement : ServiceBase, IBeneficiaryManagement
    {
        /// <summary>
        /// Hands all three dependencies straight to ServiceBase. Nothing is checked or stored here,
        /// so any null handling is left to the base constructor.
        /// </summary>
        public BeneficiaryManagement(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environments)
            : base(requestManager, gatewayClientInformation, environments)
        {
        }

        /// <summary>
        /// Get GetPayee
        /// </summary>
        public Task<GatewayClientResponse<BeneficiaryListResponse>> GetRecipientList()
        {
            // No request object is taken, so the dictionary starts empty and ends up holding only
            // what IncludeInformation adds to it.
            var request = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(request);

            // The operation code string picks the gateway operation. The task from SendRequest is
            // returned without being awaited, so the caller awaits it to get the
            // BeneficiaryListResponse wrapped in a GatewayClientResponse.
            return RequestManager.SendRequest<BeneficiaryListResponse>("OP0651",
                request,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Delete a GetPayee
        /// </summary>
        public Task<GatewayClientResponse<BeneficiaryDeleteResponse>> DeleteBeneficiary(
            BeneficiaryDeleteRequest request)
        {
            // The request is flattened to string keys and values first, so that IncludeInformation
            // adds the client entries into the same dictionary that is sent.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            // Only the operation code and the response type differ from the other calls in this
            // class.
            return RequestManager.SendRequest<BeneficiaryDeleteResponse>("OP0653",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Get GetPayeeDetail
        /// </summary>
        public Task<GatewayClientResponse<RecipientDetailResponse>> GetRecipientDetail(
            RecipientDetailsRequest request)
        {
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<RecipientDetailResponse>("OP0652",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Get AddNewPayee
        /// </summary>
        public Task<GatewayClientResponse<BeneficiaryAddResponse>> AddNewBeneficiary(BeneficiaryAddRequest request)
        {
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<BeneficiaryAddResponse>("OP0661",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Get ReviewNewPayee
        /// </summary>
        public Task<GatewayClientResponse<RecipientDetailResponse>> ReviewNewBeneficiary(
            BeneficiaryReviewRequest request)
        {
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<RecipientDetailResponse>("OP0662",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Get SaveNewPayee
        /// </summary>
        public Task<GatewayClientResponse<BeneficiarySaveResponse>> SaveNewBeneficiary(BeneficiarySaveRequest request)
        {
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<BeneficiarySaveResponse>("OP0663",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Get PayeeProductList
        /// </summary>
        public Task<GatewayClientResponse<BeneficiaryListResponse>> GetRecipientTypeDetail()
        {
            // Like GetRecipientList, this sends only the client information under its own
            // operation code, and both read the reply as BeneficiaryListResponse.
            var request = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(request);

            return RequestManager.SendRequest<BeneficiaryListResponse>("OP0650",
                request,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }
    }
}
