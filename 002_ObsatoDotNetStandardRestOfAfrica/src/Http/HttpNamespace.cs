namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Http
{
    /// <summary>
    /// The gateway DTOs import this namespace; the HTTP transport stands in Internals.Gateway.
    /// </summary>
    internal static class HttpNamespace
    {
    }
}
