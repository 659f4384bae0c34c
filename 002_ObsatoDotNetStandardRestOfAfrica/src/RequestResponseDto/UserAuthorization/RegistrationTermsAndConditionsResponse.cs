/*
 * Holds a single TermsAnCond string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class RegistrationTermsAndConditionsResponse
    {
        public string TermsAnCond { get; set; }
    }
}
