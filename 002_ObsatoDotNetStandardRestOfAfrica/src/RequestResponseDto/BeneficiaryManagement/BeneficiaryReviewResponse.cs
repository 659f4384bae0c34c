/*
 * Reuses RecipientDetailResponse unchanged, as BeneficiaryAddResponse does, so review and add
 * return one shape.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryReviewResponse : RecipientDetailResponse
    {
    }
}
