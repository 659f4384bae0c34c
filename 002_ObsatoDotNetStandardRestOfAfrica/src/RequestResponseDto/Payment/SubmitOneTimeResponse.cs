/*
 * Extends OneTimePasswordResponse with Curr, a PayDetails Pay, a GatewayMoney EqAmt and ChrgMsg.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class SubmitOneTimeResponse : OneTimePasswordResponse
    {
        public string Curr { get; set; }
        public PayDetails Pay { get; set; }
        public GatewayMoney EqAmt { get; set; }
        public string ChrgMsg { get; set; }
    }
}
