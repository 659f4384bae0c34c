/*
 * Extends the user's gateway session by resolving IResetUserSession from the StateGatewayClient
 * container on each call and awaiting its ExtendSession, so the gateway client must already be
 * initialised.
 */
using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserSessionExtend;

namespace LorvoVio.Model.UserSessionExtend
{
    public class ExtendSession
    {
        public async Task ExtendUserSession()
        {
            var extendSession = StateGatewayClient.DependencyContainer.Resolve<IResetUserSession>();
            await extendSession.ExtendSession();
        }
    }
}
