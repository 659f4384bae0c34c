/*
 * Both Amt and Curr are strings, so the amount is never parsed or rounded here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class GatewayMoney
    {
        public string Curr { get; set; }

        public string Amt { get; set; }
    }
}
