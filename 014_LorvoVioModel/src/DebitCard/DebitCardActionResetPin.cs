/*
 * Resets a debit card PIN by building a request with the new PIN, card identifier and card number.
 * It sends that request through the service's reset-PIN call rather than the general execute call.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using static Obsato.DotNetStandard.RestOfAfrica.GatewayClient.StateGatewayClient;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    public class DebitCardActionResetPin : DebitCardAction
    {
        public DebitCardActionResetPin(string cardId) : base(cardId)
        {
        }

        /// <summary>
        /// To execute the reset PIN action.
        /// </summary>
        public async Task Execute(string pin, string cardNum)
        {
            var request = new DebitCardManagementExecuteRequest
            {
                Pin = pin,
                CardId = CardId,
                CardNo = cardNum
            };
            // Because the protected Execute is virtual and overridden below, this call reaches the
            // reset-PIN override, not the base execute.
            await Execute(request);
        }

        /// <summary>
        /// Executes the reset PIN request against the debit card management service.
        /// </summary>
        protected override async Task Execute(DebitCardManagementExecuteRequest request)
        {
            var debitCardService = DependencyContainer.Resolve<IDebitCardManagementService>();
            // Stores the returned message the same way the base does, so callers read
            // ExecuteResultMessage on either path.
            var response = await debitCardService.ExecuteResetPin(request);
            ExecuteResultMessage = response.Content.TxnMsg;
        }
    }
}
