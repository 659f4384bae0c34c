namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Api
{
    /// <summary>
    /// The gateway DTOs import this namespace; the calls stand in Services.
    /// </summary>
    internal static class ApiNamespace
    {
    }
}
