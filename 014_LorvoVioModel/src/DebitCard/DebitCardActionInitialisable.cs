/*
 * Adds an initialise step that asks the management service for the page header, reasons and
 * delivery methods of a card action before that action is executed.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    public abstract class DebitCardActionInitialisable : DebitCardAction
    {
        private readonly string _action;

        /// <summary>
        /// Leaves the action name null. The limits action uses this constructor and supplies its
        /// own Initialise.
        /// </summary>
        public DebitCardActionInitialisable(string cardId) : base(cardId)
        {
        }

        public DebitCardActionInitialisable(string action, string cardId) : base(cardId)
        {
            _action = action;
        }

        public virtual async Task Initialise()
        {
            var request = new DebitCardInitialiseRequest
            {
                CardId = CardId,
                Action = _action,
            };
            await PerformInitialise(request);
        }
    }
}
