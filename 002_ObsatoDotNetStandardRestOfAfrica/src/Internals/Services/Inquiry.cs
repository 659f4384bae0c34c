using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Each inquiry maps to one gateway operation code. The request fields and the client
    /// information travel together in a single string dictionary, and both the request and the
    /// response use the Key crypto method.
    /// </summary>
    internal class Inquiry : ServiceBase, IInquiry
    {
        public Inquiry(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment) { }

        /// <summary>
        /// This method is used to Lookup Obsato Account Details and is an asynchronous call.
        /// </summary>
        /// <param name="request">The Request.</param>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<InquiryObsatoAccountLookupResponse>> ObsatoAccountLookup(InquiryObsatoAccountLookupRequest request)
        {
            var requestData = request.GetStringDictionary();
            // IncludeInformation adds the client details to the same dictionary the request
            // produced. It must run after that dictionary is built and before SendRequest reads
            // it.
            GatewayClientInformation.IncludeInformation(requestData);
            // The operation code alone picks the gateway operation. Changing it calls a different
            // service, but the reply is still parsed as the lookup response type.
            return RequestManager.SendRequest<InquiryObsatoAccountLookupResponse>("OP0664", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// This method is used to get obsato branch list and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<BankBranchListResponse>> ObsatoBranchList()
        {
            // With no request object, this call carries only the client information.
            var requestData = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<BankBranchListResponse>("OP9901", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// This method is used to CountyCityList and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<BankBranchListResponse>> CountyCityList()
        {
            var requestData = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(requestData);
            // The city list and the two bank lists below are parsed into BankBranchListResponse,
            // the same type as the branch list. A change to that type affects all four calls.
            return RequestManager.SendRequest<BankBranchListResponse>("OP0666", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// This method is used to CityBankList Details and is an asynchronous call.
        /// </summary>
        /// <param name="request">The Request.</param>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<BankBranchListResponse>> CityBankList(InquiryCityBankListRequest request)
        {
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<BankBranchListResponse>("OP0667", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// This method is used to CityBankBranchList and is an asynchronous call.
        /// </summary>
        /// <param name="request">The Request.</param>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<BankBranchListResponse>> CityBankBranchList(InquiryCityBankBranchListRequest request)
        {
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<BankBranchListResponse>("OP0668", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// This method is used to get EmployerList   and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<InquiryEmployerListResponse>> EmployerList(InquiryEmployerRequest request)
        {
            // EmployerList and GetNegotiatedRate send whatever fields GetStringDictionary yields.
            // Nothing is checked or added here beyond the client information.
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<InquiryEmployerListResponse>("OP0461", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// This method is used to get negotiated rate and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<InquiryNegotiatedRateResponse>> GetNegotiatedRate(InquiryNegotiatedRateRequest request)
        {
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<InquiryNegotiatedRateResponse>("OP0535", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }
    }
}
