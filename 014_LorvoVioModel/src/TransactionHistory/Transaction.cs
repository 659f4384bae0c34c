/*
 * Maps one row of the transaction-history list into a model holding its number, recipient, date
 * text, type and a status enum matched by description.
 */
using LorvoVio.Model.Extensions;
using System;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.TransactionHistory
{
    public class Transaction
    {
        public string Number { get; private set; }
        public string RecipientNumber { get; private set; }
        public string Date { get; private set; }
        public TransactionStatusType Status { get; private set; }
        public string TransactionType { get; private set; }

        public void PopulateFromResponse(Client.RequestResponseDto.TransactionHistory.TransactionList response)
        {
            if (response != null)
            {
                Number = response.TxNum;
                RecipientNumber = response.BenNm;
                Date = response.TxDt;
                TransactionType = response.TxType;
                // The status text is compared case-insensitively with each enum value's
                // description. If none matches, Status keeps the enum's default zero value.
                // GetTransactionDetails sends these same descriptions back.
                foreach (TransactionStatusType transactionStatusType in Enum.GetValues(typeof(TransactionStatusType)))
                {
                    if (transactionStatusType.GetDescription().Equals(response.Status, StringComparison.OrdinalIgnoreCase))
                    {
                        Status = transactionStatusType;
                        break;
                    }
                }
            }
        }
    }
}
