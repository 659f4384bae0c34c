/*
 * Four separate strings, Part1 to Part4; Transaction.RemInfo and ValidateResponse.RemInfo each
 * hold one.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class Remittance
    {
        public string Part1 { get; set; }

        public string Part2 { get; set; }

        public string Part3 { get; set; }

        public string Part4 { get; set; }
    }
}
