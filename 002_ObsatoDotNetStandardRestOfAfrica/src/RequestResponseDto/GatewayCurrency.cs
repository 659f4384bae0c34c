/*
 * Holds a single currency string, Curr, with no format check.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class GatewayCurrency
    {
        public string Curr { get; set; }
    }
}
