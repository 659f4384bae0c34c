/*
 * Carries one secQuesAns string, whose camelCase name differs from the other properties.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class SetSecurityQuestionsAnswersRequest
    {
        public string secQuesAns { get; set; }
    }
}
