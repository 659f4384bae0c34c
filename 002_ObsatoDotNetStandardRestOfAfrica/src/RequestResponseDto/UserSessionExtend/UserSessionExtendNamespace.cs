namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserSessionExtend
{
    /// <summary>
    /// The model imports this namespace; the session DTOs stand in RequestResponseDto.UserSessionReset.
    /// </summary>
    internal static class UserSessionExtendNamespace
    {
    }
}
