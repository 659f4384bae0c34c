/*
 * Returns a SecurityQuestion list plus TxnMsg; the list stays null unless it is filled.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class SetPasswordResponse
    {
        public List<SecurityQuestion> RegisterationQuestionModelList { get; set; }

        public string TxnMsg { get; set; }
    }
}
