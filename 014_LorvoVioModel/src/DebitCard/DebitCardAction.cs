using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using static Obsato.DotNetStandard.RestOfAfrica.GatewayClient.StateGatewayClient;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    /// <summary>
    /// Represents a Debit Card Action Handler Class
    /// </summary>
    public abstract class DebitCardAction
    {
        /// <summary>
        /// Get the Page Header.
        /// </summary>
        public string PageHeader { get; private set; }

        /// <summary>
        /// Returns the additional info.
        /// </summary>
        public string AdditionalInfo { get; private set; }

        /// <summary>
        /// Gets the reasons that is part of the response.
        /// </summary>
        public List<KeyValueInformation> Reasons { get; private set; }

        /// <summary>
        /// Gets the delivery methods.
        /// </summary>
        public KeyValueInformation DeliveryMethods { get; private set; }

        /// <summary>
        /// Gets the execute result message.
        /// </summary>
        public string ExecuteResultMessage { get; protected set; }

        /// <summary>
        /// Gets the tap limits.
        /// </summary>
        public List<DebitCardTapLimit> DebitCardTapsLimit { get; protected set; }

        /// <summary>
        /// Gets the transaction limits.
        /// </summary>
        public List<LimitDetail> DebitCardTransactionLimits { get; protected set; }

        /// <summary>
        /// The card identifier.
        /// </summary>
        protected string CardId { get; private set; }

        /// <summary>
        /// Initialises a new instance of the <see cref="DebitCardAction"/> class.
        /// </summary>
        public DebitCardAction(string cardId)
        {
            // Reasons starts as an empty list, so callers can enumerate it even before any
            // initialise response arrives or when that response has no reasons.
            Reasons = new List<KeyValueInformation>();
            // CardId is fixed for the lifetime of the action, and derived actions read it when
            // they build their requests.
            CardId = cardId;
        }

        /// <summary>
        /// Populates from the initialise response.
        /// </summary>
        /// <param name="initDebitCardResponse">The initialise debitcard response.</param>
        public void PopulateFromResponse(DebitCardInitialiseResponse initDebitCardResponse)
        {
            // Header and additional info are always overwritten, even with null, on every
            // populate.
            PageHeader = initDebitCardResponse.PgHeader;
            AdditionalInfo = initDebitCardResponse.AdditionalInfo;

            // DeliveryMethods keeps its previous value when the response has none; it is only
            // replaced when a value is present.
            if (initDebitCardResponse.DeliveryMethods != null)
            {
                DeliveryMethods = new KeyValueInformation
                {
                    Key = initDebitCardResponse.DeliveryMethods.Id,
                    Value = initDebitCardResponse.DeliveryMethods.Desc
                };
            }

            // Reasons are replaced only when the response has at least one entry; an empty or null
            // list leaves the existing list in place.
            if (!initDebitCardResponse.Reasons.IsNullOrEmpty())
            {
                // Each gateway Id/Desc pair becomes a Key/Value pair, in the order the gateway
                // returned them.
                Reasons = initDebitCardResponse.Reasons.Select(x => new KeyValueInformation
                {
                    Key = x.Id,
                    Value = x.Desc
                }).ToList();
            }
        }

        /// <summary>
        /// Initialises the perform.
        /// </summary>
        /// <param name="request">The request.</param>
        protected async Task PerformInitialise(DebitCardInitialiseRequest request)
        {
            // The service is resolved on each call rather than held, so the container decides
            // which instance is used.
            var debitCardService = DependencyContainer.Resolve<IDebitCardManagementService>();
            var response = await debitCardService.Initialise(request);
            // This reads response.Content directly, so a response without content fails here
            // instead of leaving the fields unset.
            PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// Executes the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        protected virtual async Task Execute(DebitCardManagementExecuteRequest request)
        {
            // Subclasses build the request; this base version sends it through the generic Execute
            // endpoint.
            var debitCardService = DependencyContainer.Resolve<IDebitCardManagementService>();
            var response = await debitCardService.Execute(request);
            // Only the transaction message is kept from the execute response.
            ExecuteResultMessage = response.Content.TxnMsg;
        }
    }
}
