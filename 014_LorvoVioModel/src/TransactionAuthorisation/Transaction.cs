/*
 * Converts the gateway's list of transactions awaiting authorisation into model objects with
 * amount, timestamp, beneficiary, note and approval counts. The public FromResponse maps each
 * entry through the private per-item FromResponse, which creates an empty instance and fills it
 * from that entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Model.Internals;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using MoneyModel = Obsato.DotNetStandard.DataTypes.Money;

namespace LorvoVio.Model.TransactionAuthorisation
{
    public class Transaction
    {
        public string ReferenceNumber { get; private set; }
        public string BeneficiaryName { get; private set; }
        public DateTime? TimeStamp { get; private set; }
        public MoneyModel Amount { get; private set; }
        public string Note { get; private set; }
        public int ApprovalsNeeded { get; private set; }
        public int ApprovalsDone { get; private set; }

        /// <summary>
        /// The sequence itself must not be null, because Enumerable.Select throws on a null source.
        /// Order is kept, and a null entry gives a Transaction with every property left at its
        /// default rather than being dropped.
        /// </summary>
        public static List<Transaction> FromResponse(IEnumerable<Client.RequestResponseDto.TransactionAuthorisation.Transaction> response) => response.Select(FromResponse).ToList();

        private static Transaction FromResponse(Client.RequestResponseDto.TransactionAuthorisation.Transaction response)
        {
            var transaction = new Transaction();
            transaction.PopulateFromResponse(response);
            return transaction;
        }
        
        private void PopulateFromResponse(Client.RequestResponseDto.TransactionAuthorisation.Transaction response)
        {
            if (response != null)
            {
                Amount = GatewayDataConversionsToModel.Money(nameof(response.TxnAmt), response.TxnAmt);
                ReferenceNumber = response.TxNum;
                BeneficiaryName = response.BenNm;
                // The timestamp text is read day first, with a 24-hour clock.
                TimeStamp = GatewayDataConversionsToModel.DateTime(nameof(response.TxDt), response.TxDt, format: "dd/MM/yyyy HH:mm:ss");
                Note = response.Note;
                ApprovalsNeeded = response.ApprNeeded;
                ApprovalsDone = response.ApprDone;
            }
        }
    }
}
