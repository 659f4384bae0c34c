/*
 * Maps one credit card statement line into a model, placing its single amount on the credit or
 * debit side according to the line's flag.
 */
using System;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;

using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public class AccountActivityCreditCard
    {
        public DateTime? TransactionDate { get; set; }
        public string ReferenceNumber { get; set; }
        public string Description { get; set; }
        public Money DebitAmount { get; set; }
        public Money CreditAmount { get; set; }
        public DateTime? TransactionPostDate { get; set; }

        public virtual void PopulateFromResponse(ActivityItemCreditCard activityItem)
        {
            // A null item leaves every property as it was instead of throwing.
            if(activityItem != null)
            {
                this.TransactionDate = GatewayDataConversionsToModel.DateTime("Dt", activityItem.Dt, format: "dd/MM/yyyy");
                this.ReferenceNumber = activityItem.RefNo;
                this.Description = activityItem.TxnPrt;

                // The comparison is exact and case-sensitive: only "CR" counts as credit, while
                // any other flag, including null or "cr", books the amount as a debit.
                if (activityItem.DrCrFlg == "CR")
                    this.CreditAmount = GatewayDataConversionsToModel.Money("Amt", activityItem.Amt);
                else
                    this.DebitAmount = GatewayDataConversionsToModel.Money("Amt", activityItem.Amt);

                this.TransactionPostDate = GatewayDataConversionsToModel.DateTime("TxnPostDt", activityItem.TxnPostDt, format: "dd/MM/yyyy");
            }
        }
    }
}
