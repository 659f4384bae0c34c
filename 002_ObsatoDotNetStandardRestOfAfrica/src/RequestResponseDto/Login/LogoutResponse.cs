/*
 * Five strings plus SsnActvLst, a list of SessionActivityListItem entries; the LgnTm, LgtTm and
 * Dur values are kept as text.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class LogoutResponse
    {
            public string LgnTm { get; set; }
            public string LgtTm { get; set; }
            public string DurHrs { get; set; }
            public string DurMins { get; set; }
            public string DurSecs { get; set; }
            public List<SessionActivityListItem> SsnActvLst { get; set; }

            /// <summary>
            /// Starting SsnActvLst as an empty list means a new instance yields zero items rather
            /// than null, though the public setter can still replace it with null.
            /// </summary>
            public LogoutResponse()
            {
                SsnActvLst = new List<SessionActivityListItem>();
            }
    }
}
