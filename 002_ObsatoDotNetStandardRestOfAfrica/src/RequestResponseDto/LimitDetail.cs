/*
 * Holds Current, Min and Max as GatewayMoney plus an Id; the Min to Max range is not enforced
 * here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class LimitDetail
    {
        public GatewayMoney Current { get; set; }

        public GatewayMoney Min { get; set; }

        public GatewayMoney Max { get; set; }

        public string Id { get; set; }
    }
}
