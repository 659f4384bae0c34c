/*
 * Carries one EmployerNm string, null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryEmployerRequest
    {
        public string EmployerNm { get; set; }
    }
}
