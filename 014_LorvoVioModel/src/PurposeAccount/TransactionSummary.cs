/*
 * Converts one gateway transaction activity item into a model transaction holding its reference,
 * date text, amount and counterpart account. PurposeAccountDetails.GetDetail builds one of these
 * for each item.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.PurposeAccount
{
    public class TransactionSummary
    {
        public string ReferenceNumber { get; private set; }
        public string Date { get; private set; }
        public Money Amount { get; private set; }
        public TransactionAccount Account { get; set; }

        public void PopulateFromResponse(TransactionActivityItem response)
        {
            // A null item leaves every property unset, including Account.
            if (response == null) { return; }
            ReferenceNumber = response.TransactionId;
            Date = response.TransactionDate;

            // Amount stays null when the amount or its text is missing or blank, instead of
            // converting an empty value.
            if (response.TransactionAmount != null && !string.IsNullOrWhiteSpace(response.TransactionAmount.Amt))
            {
                Amount = GatewayDataConversionsToModel.Money(nameof(response.TransactionAmount), response.TransactionAmount);
            }

            TransactionAccount transactionAccount = new TransactionAccount();
            transactionAccount.PopulateFromResponse(response.TransactionAccount);
            this.Account = transactionAccount;
        }
    }
}
