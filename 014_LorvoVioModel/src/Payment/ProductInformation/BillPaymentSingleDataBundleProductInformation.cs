/*
 * Adds a single data bundle's details to payment requests, clearing the amount in both request
 * types.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model.Payment.ProductInformation
{
    public class BillPaymentSingleDataBundleProductInformation : BillPaymentDataBundleProductInformation
    {
        public override void IncludeProductInformation(SubmitOneTimeRequest request)
        {
            request.Curr = MobileDataPackage.Amt.Code.ToString();
            // The amount is cleared to "" after the caller has set it, so only the bundle
            // determines the charge sent.
            request.Amt =  string.Empty;
            // Bundle gets the bundle's name here, while the multiple-package variant puts the
            // bundle id there.
            request.Bundle = MobileData.BundleName;
            request.BunId = MobileData.BundleID;
        }

        public override void IncludeProductInformation(VerificationRequest request)
        {
            request.Bundle = MobileData.BundleName;
            request.BunId = MobileData.BundleID;
            request.Amt = string.Empty;
        }
    }
}
