/*
 * Copies one gateway payment reason into a key/value pair and keeps the key of only the first
 * payment-details entry. With no entries, PaymentDetailsKey keeps its previous value, which is
 * null on a new object.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.InternationalTransfer
{
    public class PaymentReason : KeyValueInformation
    {
        public string PaymentDetailsKey { get; private set; }

        public void PopulateFromResponse(PayReason payReasonDetails)
        {
            this.Key = payReasonDetails.PayRsonKey;
            this.Value = payReasonDetails.PayRsonVal;
            if (!payReasonDetails.PayDtlsLst.IsNullOrEmpty())
            {
                this.PaymentDetailsKey = payReasonDetails.PayDtlsLst[0].PayDtlsKey;
            }
        }
    }
}
