/*
 * Sends QR-payment operations to the gateway, one fixed operation code per method, through the
 * RequestManager held by ServiceBase. Each method flattens its request with RequestHelper, passes
 * the dictionary to GatewayClientInformation.IncludeInformation and returns the task from
 * SendRequest without awaiting it. There are two Validate overloads, and the compiler picks one by
 * the declared type of the argument, so a QRCodeValidateRequest goes out as OP0801 and a
 * VisaQRCodeValidateRequest as OP1312.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Threading.Tasks;
using ExecuteRequest = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRPay.ExecuteRequest;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class QRCodePayment : ServiceBase, IQRCodePayment
    {
        public QRCodePayment(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
        {
        }

        public Task<GatewayClientResponse<QRCodeValidateResponse>> Validate(QRCodeValidateRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            // OP0801 here and OP0802 below are the same code strings ProxyPay sends for its
            // Validate and Execute; only the request and response types differ.
            return RequestManager.SendRequest<QRCodeValidateResponse>("OP0801",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<PaymentExecuteResponse>> Execute(ExecuteRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<PaymentExecuteResponse>("OP0802",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
        
        public Task<GatewayClientResponse<AddFavouriteResponse>> AddFavourite(AddFavouriteRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<AddFavouriteResponse>("OP1310",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <summary>
        /// Unlike Execute, this returns ExecuteResponse rather than PaymentExecuteResponse, and it
        /// sends code OP1313.
        /// </summary>
        public Task<GatewayClientResponse<ExecuteResponse>> ExecutePaymentToFavourite(QRCodePaymentExecuteRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<ExecuteResponse>("OP1313",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <summary>
        /// This overload returns merchant details as AliasAndQRMerchantDetailsResponse rather than
        /// QRCodeValidateResponse.
        /// </summary>
        public Task<GatewayClientResponse<AliasAndQRMerchantDetailsResponse>> Validate(VisaQRCodeValidateRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<AliasAndQRMerchantDetailsResponse>("OP1312",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }
}
