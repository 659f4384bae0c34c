/*
 * Event data for a one-time password step: the flow category and the password response are fixed
 * at construction, while handlers set the verification response or exception that the code raising
 * the event reads back afterwards.
 */
using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient
{
    public class EventArgsOneTimePassword : EventArgs
    {
        public enum FlowCategory
        {
            Register,
            SetPassword,
            AddBeneficiaryOrFinancialTransaction
        }

        public FlowCategory Category { get; }

        public OneTimePasswordResponse Response { get; }

        public GatewayClientResponse<object> OneTimePasswordVerificationResponse { get; set; }

        public Exception OneTimePasswordVerificationException { get; set; }

        public EventArgsOneTimePassword(FlowCategory category, OneTimePasswordResponse response)
        {
            Category = category;
            Response = response;
        }
    }
}
