/*
 * Event payload for one-time password prompts. It carries the flow that raised it, an
 * Authorization built from the gateway response, and a settable Result.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System;

namespace LorvoVio.Model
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

        public Authorization Authorization { get; }

        /// <summary>
        /// The only member writable after construction, so a handler can set it on the shared event
        /// args.
        /// </summary>
        public AuthorizationResult Result { get; set; }

        /// <summary>
        /// Creates the Authorization before filling it from the response.
        /// </summary>
        internal EventArgsOneTimePassword(FlowCategory category, OneTimePasswordResponse oneTimePasswordResponse)
        {
            Authorization = new Authorization();
            this.Category = category;

            Authorization.PopulateFromResponse(oneTimePasswordResponse);
        }
    }
}
