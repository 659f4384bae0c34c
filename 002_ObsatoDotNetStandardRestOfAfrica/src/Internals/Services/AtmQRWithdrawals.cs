/*
 * ATM QR withdrawals go through three gateway operations: a default-account lookup for a feature,
 * validation of a QR code request, and execution of the withdrawal. Each method builds a string
 * dictionary, lets GatewayClientInformation add its fields in place, and returns the
 * RequestManager task for its operation code. Each call uses the Key method for request and
 * response and the environment URL.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AtmQRWithdrawals;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class AtmQRWithdrawals : ServiceBase, IAtmQRWithdrawal
    {
        public AtmQRWithdrawals(Internals.Gateway.RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
        {
        }

        public Task<GatewayClientResponse<DefaultAccountResponse>> DefaultAccountsByFeature(string feature)
        {
            // The single entry is keyed "activityId", not the "activity" key that
            // Account.CASAAccountsByFeature sends.
            var requestBody = new System.Collections.Generic.Dictionary<string, string>()
            {
                { "activityId", feature }
            };

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<DefaultAccountResponse>("OP1320", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// The AtmQRCodeValidateRequest is flattened into string pairs and sent as OP0801.
        /// </summary>
        public Task<GatewayClientResponse<AtmQRCodeValidateResponse>> Validate(AtmQRCodeValidateRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<AtmQRCodeValidateResponse>("OP0801", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// The namespace-qualified parameter type pins which ExecuteRequest is meant; the reply is
        /// parsed as a PaymentExecuteResponse from OP0802.
        /// </summary>
        public Task<GatewayClientResponse<PaymentExecuteResponse>> Execute(RequestResponseDto.AtmQRWithdrawals.ExecuteRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            return RequestManager.SendRequest<PaymentExecuteResponse>("OP0802", requestBody, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
    }
}
