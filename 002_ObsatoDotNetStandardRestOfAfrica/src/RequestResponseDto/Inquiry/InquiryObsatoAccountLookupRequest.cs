/*
 * Carries one ActNo string with no format check.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryObsatoAccountLookupRequest
    {
        public string ActNo { get; set; }       
    }
}
