namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryMaintenance
{
    /// <summary>
    /// The model imports this namespace; the beneficiary DTOs stand in RequestResponseDto.BeneficiaryManagement.
    /// </summary>
    internal static class BeneficiaryMaintenanceNamespace
    {
    }
}
