/*
 * Sends a single gateway operation, OP0002, which the method name ties to extending the current
 * user session. No request object is taken: the parameters are only what GatewayClientInformation
 * adds to an empty dictionary, and the reply comes back wrapped as UserSessionResetResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserSessionReset;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class ResetUserSession : ServiceBase, IResetUserSession
    {
        public ResetUserSession(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment) : base(requestManager, gatewayClientInformation, gatewayEnvironment)
        {
        }

        public Task<GatewayClientResponse<UserSessionResetResponse>> ExtendSession()
        {
            var parameters = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(parameters);

            // The task is returned unawaited, so the caller must await it to get the reply.
            return RequestManager.SendRequest<UserSessionResetResponse>("OP0002",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }
}
