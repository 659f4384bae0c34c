/*
 * Holds a single TxnMsg string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class SetSecurityQuestionsAnswersResponse
    {
        public string TxnMsg { get; set; }
    }
}
