/*
 * Holds only a City string, which is unchecked and null by default.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryCityBankListRequest
    {
       public string City { get; set; }
    }
}
