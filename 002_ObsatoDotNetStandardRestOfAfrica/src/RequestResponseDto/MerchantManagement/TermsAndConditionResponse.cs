/*
 * Holds one TermsAnCond string, as AccountHolderResponse.TermsAnCond does.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class TermsAndConditionResponse
    {
        public string TermsAnCond { get; set; }
    }
}
