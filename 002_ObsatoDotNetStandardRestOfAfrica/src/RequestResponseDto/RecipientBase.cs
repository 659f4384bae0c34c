/*
 * Base with DisLbl, PayId, Addr, Cntry and City strings; RecipientInformation extends it.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class RecipientBase
    {
        public string DisLbl { get; set; }

        public string PayId { get; set; }

        public string Addr { get; set; }

        public string Cntry { get; set; }

        public string City { get; set; }
    }
}
