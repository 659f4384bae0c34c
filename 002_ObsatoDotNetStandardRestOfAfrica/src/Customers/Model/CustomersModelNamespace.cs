namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Customers.Model
{
    /// <summary>
    /// The view models alias this namespace; the customer DTOs stand in RequestResponseDto.Login.
    /// </summary>
    internal static class CustomersModelNamespace
    {
    }
}
