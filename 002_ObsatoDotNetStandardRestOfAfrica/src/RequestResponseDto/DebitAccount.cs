/*
 * Holds two string properties, ActNo and ActNm, with no validation.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class DebitAccount
    {
        public string ActNo { get; set; }

        public string ActNm { get; set; }
    }
}
