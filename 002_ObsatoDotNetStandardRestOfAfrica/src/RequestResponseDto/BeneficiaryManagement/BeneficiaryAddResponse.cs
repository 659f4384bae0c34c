/*
 * Same fields as RecipientDetailResponse, with nothing added under this name.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryAddResponse : RecipientDetailResponse
    {
     
    }
}
