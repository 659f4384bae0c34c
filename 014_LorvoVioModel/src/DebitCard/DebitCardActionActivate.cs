/*
 * Activates a debit card by sending its identifier with the ACTIVATE action straight to the
 * management service. No initialise step comes before it.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    public class DebitCardActionActivate : DebitCardAction
    {
        public DebitCardActionActivate(string cardId) : base(cardId)
        {
        }

        /// <summary>
        /// Execute Action for ACTIVATE.
        /// </summary>
        public async Task Execute()
        {
            var request = new DebitCardManagementExecuteRequest
            {
                CardId = CardId,
                Action = "ACTIVATE"
            };
            // Resolves to the inherited protected overload, which stores the returned message in
            // ExecuteResultMessage.
            await Execute(request);
        }
    }
}
