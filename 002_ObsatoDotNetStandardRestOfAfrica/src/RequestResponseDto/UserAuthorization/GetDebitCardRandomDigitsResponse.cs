/*
 * Four separate strings, Position1 to Position4, the same count as the DebtCardDigit fields in
 * VerifyAccountDetailsRequest.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class GetDebitCardRandomDigitsResponse
    {
        public string Position1 { get; set; }

        public string Position2 { get; set; }

        public string Position3 { get; set; }

        public string Position4 { get; set; }
    }
}
