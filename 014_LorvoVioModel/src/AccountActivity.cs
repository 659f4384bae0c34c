/*
 * Maps one activity line of an account statement into a model with a transaction date, reference,
 * debit or credit amount and running balance.
 */
using System;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;

using LorvoVio.Model.Internals;

namespace LorvoVio.Model
{
    public class AccountActivity
    {
        public DateTime? TransactionDate { get; set; }
        public string ReferenceNumber { get; set; }
        public string Description { get; set; }
        public Money DebitAmount { get; set; }
        public Money CreditAmount { get; set; }
        public double Balance { get; set; }

        public virtual void PopulateFromResponse(ActivityItem activityItem)
        {
            this.TransactionDate = GatewayDataConversionsToModel.DateTime("Dt", activityItem.Dt, format: "dd/MM/yyyy");
            this.ReferenceNumber = activityItem.RefNo;
            this.Description = activityItem.TxnPrt;

            // Each side is converted only when its Amt text is present and not blank, so a blank
            // side stays null on a new object.
            if (activityItem.DrAmt != null && !string.IsNullOrWhiteSpace(activityItem.DrAmt.Amt))
                this.DebitAmount = GatewayDataConversionsToModel.Money("DrAmt", activityItem.DrAmt);

            if (activityItem.CrAmt != null && !string.IsNullOrWhiteSpace(activityItem.CrAmt.Amt))
                this.CreditAmount = GatewayDataConversionsToModel.Money("CrAmt", activityItem.CrAmt);

            // A missing or unparsable balance makes TryParse fail and leaves amt at zero, so
            // Balance reads 0 instead of throwing; parsing follows the current culture.
            Double.TryParse(activityItem.Bal, out double amt);
            this.Balance = amt;
        }
    }
}
