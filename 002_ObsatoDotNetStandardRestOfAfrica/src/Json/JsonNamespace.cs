namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Json
{
    /// <summary>
    /// The gateway DTOs import this namespace; the JSON helpers they use come from Newtonsoft.Json.
    /// </summary>
    internal static class JsonNamespace
    {
    }
}
