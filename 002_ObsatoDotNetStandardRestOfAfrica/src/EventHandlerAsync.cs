using System;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    /// <summary>
    /// An event handler that the raiser can await.
    /// </summary>
    public delegate Task EventHandlerAsync<T>(T arguments) where T : EventArgs;
}
