/*
 * Returns FirstName, LastName, MobileNum and a separate MaskedMobNum, all as strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class VerifyAccountDetailsResponse
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MobileNum { get; set; }

        public string MaskedMobNum { get; set; }
    }
}
