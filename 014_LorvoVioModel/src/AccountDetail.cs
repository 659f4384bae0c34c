/*
 * Abstract account that adds an async GetDetail step, which subclasses implement to fetch and fill
 * in fuller data from the gateway.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public abstract class AccountDetail : Account
    {
        public abstract Task GetDetail();
    }
}
