namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants
{
    /// <summary>
    /// The gateway DTOs import this namespace; the operation codes stand in OperationCodes.
    /// </summary>
    internal static class ConstantsNamespace
    {
    }
}
