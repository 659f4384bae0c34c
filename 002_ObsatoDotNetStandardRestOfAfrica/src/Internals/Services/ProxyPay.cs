/*
 * Wraps six proxy-payment gateway operations, each as one method that sends a fixed operation code
 * through the shared RequestManager. Each method turns its request object into a string dictionary
 * with RequestHelper, or starts from an empty one when it takes no request. It hands that
 * dictionary to GatewayClientInformation.IncludeInformation, then passes it to SendRequest with
 * Key for both crypto key method arguments, the environment Url and null as the last argument. The
 * class keeps no state beyond the ServiceBase properties, so calls do not depend on each other.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValidateRequest = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay.ValidateRequest;
using ValidateResponse = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay.ValidateResponse;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class ProxyPay : ServiceBase, IProxyPay
    {
        public ProxyPay(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Not async: the task from SendRequest is returned as is, so an exception while building
        /// or enriching the dictionary is thrown at the call itself, not when the task is awaited.
        /// </summary>
        public Task<GatewayClientResponse<ValidateResponse>> Validate(ValidateRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            // IncludeInformation is given the same dictionary that SendRequest receives, so
            // whatever it adds travels with this request.
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<ValidateResponse>("OP0801",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <summary>
        /// Sends OP0802, the same code string QRCodePayment.Execute sends, but builds its
        /// parameters from a ValidateBaseRequest.
        /// </summary>
        public Task<GatewayClientResponse<PaymentExecuteResponse>> Execute(ValidateBaseRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<PaymentExecuteResponse>("OP0802",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }        

        public Task<GatewayClientResponse<RetrieveFavouriteListResponse>> ListFavourites(RetrieveFavouriteListRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<RetrieveFavouriteListResponse>("OP01311",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<RegisteredProxyListResponse>> ListRegisteredProxies()
        {
            // With no request object, the dictionary starts empty and holds only what
            // IncludeInformation puts in it.
            var parameters = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<RegisteredProxyListResponse>("OP1315",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<CustomerDetailResponse>> GetCustomerDetails(CustomerDetailRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<CustomerDetailResponse>("OP1316",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <summary>
        /// The reply is returned as a RegisteredProxyListResponse, the same type
        /// ListRegisteredProxies returns.
        /// </summary>
        public Task<GatewayClientResponse<RegisteredProxyListResponse>> ManageProxy(ManageProxyRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<RegisteredProxyListResponse>("OP1314",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }
}
