/*
 * Wraps CatzedPayLst, an array of BeneficiaryList that is null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ListBeneficiariesResponse
    {
        public BeneficiaryList[] CatzedPayLst { get; set; }
    }
}
