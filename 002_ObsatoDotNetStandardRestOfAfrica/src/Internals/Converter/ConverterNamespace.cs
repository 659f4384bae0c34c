namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter
{
    /// <summary>
    /// The gateway DTOs import this namespace; their JSON converters stand in RequestResponseDto/Models.cs.
    /// </summary>
    internal static class ConverterNamespace
    {
    }
}
