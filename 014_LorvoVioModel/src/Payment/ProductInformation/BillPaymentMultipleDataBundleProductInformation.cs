/*
 * Adds a multiple-package data bundle's details to payment requests.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model.Payment.ProductInformation
{
    public class BillPaymentMultipleDataBundleProductInformation : BillPaymentDataBundleProductInformation
    {
        public override void IncludeProductInformation(SubmitOneTimeRequest request)
        {
            // The currency comes from the package amount's Code. The bundle id goes to Bundle and
            // the package id to BunId; for example, bundle "B1" with package "P7" gives Bundle
            // "B1" and BunId "P7".
            request.Curr = MobileDataPackage.Amt.Code.ToString();
            request.Bundle = MobileData.BundleID;
            request.Tier = MobileDataPackage.PackageName;
            request.BunId = MobileDataPackage.PackageID;
        }

        public override void IncludeProductInformation(VerificationRequest request)
        {
            // The verification request gets only the bundle and package ids, with no currency or
            // tier.
            request.Bundle = MobileData.BundleID;
            request.BunId = MobileDataPackage.PackageID;
        }
    }
}
