/*
 * Fetches transaction authorisations from the gateway service through the dependency container.
 * The list method stores its result on this object, sorted by timestamp. The detail method returns
 * its result directly and keeps nothing. The status travels as the text from ToStatusString, so
 * the request carries whatever string that mapping produces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.TransactionAuthorisation
{
    public class TransactionAuthorisations
    {
        #region Public Properties
        /// <summary>
        /// Stays null until the first call completes.
        /// </summary>
        public List<Transaction> Transactions { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Replaces Transactions with the list the gateway returns, which may be empty.
        /// </summary>
        public async Task GetTransactionAuthorisationList(TransactionAuthorisationStatus status)
        {
            // An unmapped status is sent as an empty string, and the request is still made.
            var transactionAuthorisationListRequest = new TransactionAuthorisationListRequest(status.ToStatusString());

            // The service is resolved from the container on each call rather than kept on this
            // object, so it comes from the container registration current at call time.
            GatewayClientResponse<TransactionAuthorisationListResponse> transactionAuthorisationListResponse = await StateGatewayClient.DependencyContainer
                                                                                                                                       .Resolve<ITransactionAuthorisationService>()
                                                                                                                                       .GetTransactionAuthorisationList(transactionAuthorisationListRequest);

            // An empty list clears Transactions, so the previous status's list is not shown.
            if (transactionAuthorisationListResponse.Content.TxLst.Any())
            {
                // Sorted ascending by TimeStamp, oldest first. For example, items returned with
                // timestamps T2 then T1 (T1 earlier) end up as T1, T2. This branch needs Content
                // and TxLst to be non-null, because Any() is called on TxLst directly.
                Transactions = Transaction.FromResponse(transactionAuthorisationListResponse.Content.TxLst)
                                          .OrderBy(x => x.TimeStamp)
                                          .ToList();
            }
            else
            {
                Transactions = new List<Transaction>();
            }
        }

        public async Task<TransactionAuthorisation> GetTransactionAuthorisationDetail(string transactionReferenceNumber)
        {
            var transactionAuthorisationDetailRequest = new TransactionAuthorisationDetailRequest(transactionReferenceNumber);

            GatewayClientResponse<TransactionAuthorisationDetailResponse> transactionAuthorisationDetailResponse = await StateGatewayClient.DependencyContainer
                                                                                                                                            .Resolve<ITransactionAuthorisationService>()
                                                                                                                                            .GetTransactionAuthorisationDetail(transactionAuthorisationDetailRequest);

            // The detail is built straight from Content and is not added to or checked against
            // Transactions.
            return TransactionAuthorisation.FromResponse(transactionAuthorisationDetailResponse.Content);
        }
        #endregion
    }
}
