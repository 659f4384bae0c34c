namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    /// <summary>
    /// The kind of notice carried by EventArgsGatewayNotification.
    /// </summary>
    public enum GatewayNotificationType
    {
        General
    }
}
