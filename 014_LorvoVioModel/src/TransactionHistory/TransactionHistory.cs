/*
 * Loads transaction history from the gateway and fetches the details of a single transaction.
 * GetTransactionHistory fills the recipient list, the transaction-type list, the transaction list
 * and the selected type from one request filtered by beneficiary and type. GetTransactionDetails
 * sends the same filters plus a reference number and a status, and returns a new
 * TransactionDetails. Both resolve the history service from the gateway client's container on each
 * call, and each GetTransactionHistory call replaces all four properties.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory;
using LorvoVio.Model.Extensions;
using LorvoVio.Model.Internals;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;


namespace LorvoVio.Model.TransactionHistory
{
    public class TransactionHistory
    {
        public const string DomesticOnUsTransfer = "IT";

        public List<RecipientTransactionHistory> Recipients { get; private set; }
        public List<TransactionType> TransactionTypes { get; private set; }
        public List<Transaction> Transactions { get; private set; }

        /// <summary>
        /// The id of the transaction type the gateway selected for the history.
        /// </summary>
        public string SelectedType { get; private set; }

        public async Task GetTransactionHistory(string beneficiaryId, string transactionTypeId)
        {
            Client.RequestResponseDto.GatewayClientResponse<Client.RequestResponseDto.TransactionHistory.TransactionHistoryResponse>
                transactionHistoryResponse = await Client.StateGatewayClient.DependencyContainer.Resolve<Client.Services.ITransactionHistory>()
                    .GetTransactionHistory(new Client.RequestResponseDto.TransactionHistory.TransactionHistoryRequest { Ben = beneficiaryId, TxTyp = transactionTypeId });
            // Expects the response to carry content, since every property below is read from it.
            SelectedType = transactionHistoryResponse.Content.TypSel;

            // Each list uses ?. so that an absent list passes null to ToListNullSafe instead of
            // failing in Select. A present list keeps its order, with one model per entry.
            Recipients = transactionHistoryResponse.Content.BenLst?.Select(x =>
            {
                var recipientTransactionHistory = new RecipientTransactionHistory();
                recipientTransactionHistory.PopulateFromResponse(nameof(RecipientTransactionHistory), x);
                return recipientTransactionHistory;
            }).ToListNullSafe();

            TransactionTypes = transactionHistoryResponse.Content.TxTypLst?.Select(x =>
            {
                var transactionType = new TransactionType();
                transactionType.PopulateFromResponse(x);
                return transactionType;
            }).ToListNullSafe();

            Transactions = transactionHistoryResponse.Content.TxLst?.Select(x =>
            {
                var transaction = new Transaction();
                transaction.PopulateFromResponse(x);
                return transaction;
            }).ToListNullSafe();
        }

        public async Task<TransactionDetails> GetTransactionDetails(string beneficiaryId, string transactionTypeId, string referenceNumber, TransactionStatusType status)
        {
            var transactionHistoryDetailsResponse = new TransactionHistoryRequest
            {
                Ben = beneficiaryId,
                TxTyp = transactionTypeId,
                TxnRefNo = referenceNumber,
                Status = status.GetDescription(),
            };

            Client.RequestResponseDto.GatewayClientResponse<Client.RequestResponseDto.TransactionHistory.TransactionHistoryDetailsResponse>
                gatewayResponse = await Client.StateGatewayClient.DependencyContainer.Resolve<Client.Services.ITransactionHistory>()
                    .GetTransactionDetails(transactionHistoryDetailsResponse);
            // A new object is returned on each call, and this instance's own lists are left
            // unchanged.
            var transactionDetailsResponse = new TransactionDetails();
            transactionDetailsResponse.PopulateFromResponse(gatewayResponse.Content);

            return transactionDetailsResponse;
        }
    }
}
