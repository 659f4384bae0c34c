/*
 * Maps gateway security question DTOs to model questions; the list overload maps each element in
 * order through the single-item FromResponse.
 */
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization;

namespace LorvoVio.Model.UserAuthorization
{
    public class SecurityQuestion
    {
        /// <summary>
        /// The identifier is a double because that is the type the gateway DTO provides; it is
        /// copied unchanged.
        /// </summary>
        public double QuestionID { get; private set; }

        public string QuestionText { get; private set; }

        public static SecurityQuestion FromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization.SecurityQuestion response)
        {
            var model = new SecurityQuestion();

            model.PopulateFromResponse(response);

            return model;
        }

        public static List<SecurityQuestion> FromResponse(IEnumerable<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization.SecurityQuestion> response)
        {
            return response.Select(FromResponse).ToList();
        }

        private void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization.SecurityQuestion securityQuestion)
        {
            QuestionID = securityQuestion.QuestionID;
            QuestionText = securityQuestion.QuestionText;
        }

    }

    /// <summary>
    /// Answer is set by the caller; FromResponse builds plain SecurityQuestion instances, so answer
    /// objects are created directly.
    /// </summary>
    public class SecurityQuestionAnswer : SecurityQuestion
    {
        public string Answer { get; set; }
    }
}
