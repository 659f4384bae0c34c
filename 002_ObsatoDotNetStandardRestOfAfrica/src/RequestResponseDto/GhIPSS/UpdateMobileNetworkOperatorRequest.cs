/*
 * Three settable strings, PayId, PaySer and NewBillerId, sent together with no checks.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS
{
    public class UpdateMobileNetworkOperatorRequest
    {
        public string PayId { get; set; }
        public string PaySer { get; set; }
        public string NewBillerId { get; set; }
    }
}
