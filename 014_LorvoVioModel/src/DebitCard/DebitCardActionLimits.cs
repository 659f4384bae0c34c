/*
 * Loads and updates a debit card's tap and transaction limits. Initialise replaces the base
 * initialise with the service's limit call and fills DebitCardTapsLimit and
 * DebitCardTransactionLimits. Execute then sends the limits as two parallel comma-separated lists
 * and stores the returned message.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using static Obsato.DotNetStandard.RestOfAfrica.GatewayClient.StateGatewayClient;
using LorvoVio.Model.Internals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.Model.DebitCard
{
    public class DebitCardActionLimits : DebitCardActionInitialisable
    {
        public DebitCardActionLimits(string cardId) : base(cardId)
        {
        }

        /// <summary>
        /// Overrides the base step entirely, so PageHeader, Reasons and DeliveryMethods are never
        /// filled for this action.
        /// </summary>
        public override async Task Initialise()
        {
            // Debit Card Management Service.
            var debitCardService = DependencyContainer.Resolve<IDebitCardManagementService>();

            var request = new DebitCardInitialiseRequest
            {
                CardId = CardId
            };
            var initDebitCardResponse = await debitCardService.InitialiseLimit(request);

            // With no content, or with empty taps or transactions, the matching list keeps its
            // previous value, which is null if it was never set.
            if (initDebitCardResponse.Content != null)
            {
                if (!initDebitCardResponse.Content.Taps.IsNullOrEmpty())
                {
                    DebitCardTapsLimit = initDebitCardResponse.Content.Taps.Select(item =>
                    {
                        var debitCardTapLimit = new DebitCardTapLimit();
                        debitCardTapLimit.PopulateFromResponse(item);
                        return debitCardTapLimit;
                    }).ToListNullSafe();
                }

                if (!initDebitCardResponse.Content.Transactions.IsNullOrEmpty())
                {
                    DebitCardTransactionLimits = initDebitCardResponse.Content.Transactions.Select(item =>
                    {
                        var debitCardTapLimit = new LimitDetail();
                        debitCardTapLimit.PopulateFromResponse(item);
                        return debitCardTapLimit;
                    }).ToListNullSafe();
                }
            }
        }

        /// <summary>
        /// Executes the specified identifiers with limits.
        /// </summary>
        /// <param name="identifiersWithLimits">The identifiers with limits.</param>
        public async Task Execute(Dictionary<string, string> identifiersWithLimits)
        {
            // The Keys and Values of one unmodified Dictionary enumerate in matching order, so the
            // nth identifier pairs with the nth limit. For example, entries ("X","500") and
            // ("Y","1000") give "X,Y" and "500,1000".
            var identifiers = String.Join(",", identifiersWithLimits.Keys);
            var limits = String.Join(",", identifiersWithLimits.Values);

            var service = DependencyContainer.Resolve<IDebitCardManagementService>();

            // An empty dictionary sends two empty strings.
            var request = new DebitCardExecuteLimitRequest { Id = identifiers, Limit = limits };
            var response = await service.ExecuteLimit(request);
            // The message is read from the response content, as in the other execute paths.
            ExecuteResultMessage = response.Content.TxnMsg;
        }
    }
}
