/*
 * QuestionID is a double rather than an int, so IDs compare as floating-point values.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class SecurityQuestion
    {
        public double QuestionID { get; set; }

        public string QuestionText { get; set; }
    }
}
