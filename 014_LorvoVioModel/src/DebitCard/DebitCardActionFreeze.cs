/*
 * Freezes a debit card. Initialise fetches the FREEZE page content and reasons, then Execute
 * submits the chosen reason identifier.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    public class DebitCardActionFreeze : DebitCardActionInitialisable
    {
        public DebitCardActionFreeze(string cardId) : base("FREEZE", cardId)
        {
        }

        /// <summary>
        ///  To execute the freeze action.
        /// </summary>
        public async Task Execute(string reasonId)
        {
            var request = new DebitCardManagementExecuteRequest
            {
                ReasonCde = reasonId
            };
            
            // The base Execute sends the request through the management service and stores its
            // message in ExecuteResultMessage.
            await base.Execute(request);
        }
    }
}
