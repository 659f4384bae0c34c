using System;
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    /// <summary>
    /// What the gateway reports about a session when it ends: when it started and ended, how long
    /// it lasted and what was done in it.
    /// </summary>
    public class LogoutSummary
    {
        public DateTime? LoginTime { get; private set; }

        public DateTime? LogoutTime { get; private set; }

        public TimeSpan Duration { get; private set; }

        public List<SessionActivity> SessionActivityList { get; private set; } = new List<SessionActivity>();

        /// <summary>
        /// Unreadable times are logged and left null, and an unreadable duration part counts as
        /// zero.
        /// </summary>
        public void PopulateFromResponse(string responseProperty, LogoutResponse response)
        {
            if (response != null)
            {
                LoginTime = GatewayDataConversionsToModel.DateTime(responseProperty + ".lgnTm", response.LgnTm);
                LogoutTime = GatewayDataConversionsToModel.DateTime(responseProperty + ".lgtTm", response.LgtTm);
                Duration = new TimeSpan(DurationPart(responseProperty + ".durHrs", response.DurHrs),
                    DurationPart(responseProperty + ".durMins", response.DurMins),
                    DurationPart(responseProperty + ".durSecs", response.DurSecs));
                // Kept in the order the gateway lists the activities.
                SessionActivityList = (response.SsnActvLst ?? new List<SessionActivityListItem>()).Select(item => new SessionActivity
                {
                    TransactionType = item.TxnTyp,
                    TransactionTime = GatewayDataConversionsToModel.DateTime(responseProperty + ".ssnActvLst.txnTm", item.TxnTm),
                    TransactionStatus = item.Sta,
                    TransactionReferenceNumber = item.RefNo
                }).ToList();
            }
        }

        private static int DurationPart(string propertyName, string value)
        {
            if (int.TryParse(value, out var part))
            {
                return part;
            }

            StateModel.Logger.LogGatewayDataError(propertyName, false, $"The duration '{value ?? "(null)"}' is not a whole number");
            return 0;
        }
    }

    /// <summary>
    /// One thing done in a session, as listed in the logout summary.
    /// </summary>
    public class SessionActivity
    {
        public string TransactionType { get; internal set; }

        public DateTime? TransactionTime { get; internal set; }

        public string TransactionStatus { get; internal set; }

        public string TransactionReferenceNumber { get; internal set; }
    }
}
