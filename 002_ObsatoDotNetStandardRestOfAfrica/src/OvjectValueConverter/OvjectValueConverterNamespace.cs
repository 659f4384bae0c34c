namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.OvjectValueConverter
{
    /// <summary>
    /// The gateway DTOs import this namespace; their JSON converters stand in RequestResponseDto/Models.cs.
    /// </summary>
    internal static class OvjectValueConverterNamespace
    {
    }
}
