namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Transaction
{
    /// <summary>
    /// The model imports this namespace; the transaction DTOs stand in RequestResponseDto.
    /// </summary>
    internal static class TransactionNamespace
    {
    }
}
