/*
 * Pairs PrimaryAcctNumber with BenName, both plain strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class ResolveVisaCardRequest
    {
        public string PrimaryAcctNumber { get; set; }

        public string BenName { get; set; }
    }
}
