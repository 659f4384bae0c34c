/*
 * Reads the account holder's limits for each transaction type from the gateway and submits new
 * limits. Initiate loads the limits, whether they may be updated and a notification message.
 * Execute sends new daily and per-transaction amounts and keeps the reference number and message
 * the gateway returns. The two calls are separate requests, and
 * IsCurrentLimitGreaterThanMaximumLimit reads only what Initiate loaded.
 */
using LorvoVio.Model.Extensions;
using LorvoVio.Model.Internals;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionLimitManagement
{
    public class AccountHolderTransactionLimit
    {
        public List<TransactionLimit> TransactionLimits { get; private set; }
        public string TransactionReferenceNumber { get; private set; }
        public string TransactionMessage { get; private set; }
        public bool CanUpdateLimit { get; set; }
        public string NotificationMessage { get; set; }

        /// <summary>
        /// True when any loaded limit is currently set above the most it may be set to.
        /// </summary>
        public bool IsCurrentLimitGreaterThanMaximumLimit => TransactionLimits != null && TransactionLimits
            .Where(transactionLimit => transactionLimit.Limits != null).SelectMany(transactionLimit => transactionLimit.Limits)
            .Any(limit => limit.Current != null && limit.Maximum != null && limit.Current.Amount > limit.Maximum.Amount);

        public async Task Initiate()
        {
            Client.RequestResponseDto.GatewayClientResponse<Client.RequestResponseDto.TransactionLimitManagement.TransactionLimitInitialiseResponse> transactionLimitResponse = await Client.StateGatewayClient.DependencyContainer.Resolve<Client.Services.ITransactionLimitManagement>().Initiate();
            // Only a response whose content has a non-empty limit list changes anything. Otherwise
            // CanUpdateLimit, NotificationMessage and TransactionLimits keep their earlier values.
            if (transactionLimitResponse != null && transactionLimitResponse.Content != null && !transactionLimitResponse.Content.TxnList.IsNullOrEmpty())
            {
                CanUpdateLimit = transactionLimitResponse.Content.UpdateFlg;
                NotificationMessage = transactionLimitResponse.Content.AlertMssg;
                TransactionLimits = transactionLimitResponse.Content.TxnList.Select(item =>
                {
                    TransactionLimit transactionLimit = new TransactionLimit();
                    transactionLimit.PopulateFromResponse(item);
                    return transactionLimit;
                }).ToListNullSafe();
            }
        }

        public async Task Execute(List<string> transactionTypes, List<string> dailyLimitAmounts, List<string> maxAmountPerTransactions)
        {
            // Each list is joined on its own with commas, so ["A","B"] becomes "A,B". The caller's
            // ordering is therefore the only link in the request between a type and its amounts.
            var transactionType = string.Join(",", transactionTypes);
            var dailyLimitAmount = string.Join(",", dailyLimitAmounts);
            var maxAmountPerTransaction = string.Join(",", maxAmountPerTransactions);
            var transactionLimitExecuteRequest = new Client.RequestResponseDto.TransactionLimitManagement.TransactionLimitExecuteRequest { TxnTyp = transactionType, DailyAmt = dailyLimitAmount, MaxTxnAmt = maxAmountPerTransaction };
            Client.RequestResponseDto.GatewayClientResponse<Client.RequestResponseDto.ExecuteResponse> transactionLimitResponse = await Client.StateGatewayClient.DependencyContainer.Resolve<Client.Services.ITransactionLimitManagement>().Execute(transactionLimitExecuteRequest);
            TransactionReferenceNumber = transactionLimitResponse.Content.TxnRefNo;
            TransactionMessage = transactionLimitResponse.Content.TxnMsg;
        }

    }
}
