/*
 * Holds the balance figures of a credit card being paid, filled from a gateway card-details
 * response by converting each gateway money field into the model's Money type.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.Payment
{
    public class CreditCardPaymentDetails
    {
        public Money MinAmountPayable { get; set; }

        public Money OutstandingBalance { get; set; }

        public Money CurrentBalance { get; set; }

        public string DueDate { get; set; }

        /// <summary>
        /// Sets only the three money amounts, passing each gateway field path with its value;
        /// DueDate is left as it was.
        /// </summary>
        public void PopulateFromResponse(CardPaymentExistingOwnDetails ccPaymentDetails)
        {
            this.MinAmountPayable = GatewayDataConversionsToModel.Money("creditCardAccountJSONBean.minPayAmt", ccPaymentDetails.MinPayAmt);
            this.OutstandingBalance = GatewayDataConversionsToModel.Money("creditCardAccountJSONBean.outStndBal", ccPaymentDetails.OutStndBal);
            this.CurrentBalance = GatewayDataConversionsToModel.Money("creditCardAccountJSONBean.curBal", ccPaymentDetails.CurBal);
        }
    }
}
