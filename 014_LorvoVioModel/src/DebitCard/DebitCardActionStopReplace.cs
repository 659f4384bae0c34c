/*
 * Stops and replaces a debit card. Initialise fetches the REPLACE content and reasons, then
 * Execute submits the reason together with branch collection details.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    public class DebitCardActionStopReplace : DebitCardActionInitialisable
    {
        public DebitCardActionStopReplace(string cardId) : base("REPLACE", cardId)
        {
        }

        /// <summary>
        ///  To execute the stop and replace action.
        /// </summary>
        public async Task Execute(string reasonCode, string brnCde, string brnName)
        {
            // The delivery method is fixed to branch collection, so the branch code and name
            // passed in identify the collecting branch.
            var request = new DebitCardManagementExecuteRequest
            {
                ReasonCde = reasonCode,
                DeliveryMethod = "COLLECT FROM BRANCH",
                BrnCde = brnCde,
                BrnNm = brnName
            };

            await Execute(request);
        }
    }
}
