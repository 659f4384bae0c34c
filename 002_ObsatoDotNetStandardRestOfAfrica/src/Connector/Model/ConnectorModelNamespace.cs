namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Connector.Model
{
    /// <summary>
    /// The view models alias this namespace; the gateway types stand in RequestResponseDto.
    /// </summary>
    internal static class ConnectorModelNamespace
    {
    }
}
