/*
 * Shared state for data-bundle product information: the chosen bundle and package, which
 * subclasses copy into a one-time or verification request.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using LorvoVio.Model.BillerPresentment;

namespace LorvoVio.Model.Payment.ProductInformation
{
    public abstract class BillPaymentDataBundleProductInformation : IPaymentProductInformation
    {
        /// <summary>
        /// Both properties must be set before either include method runs, because the subclasses
        /// dereference them directly.
        /// </summary>
        public MobileDataBundle MobileData { get; set; }
        public MobileDataPackage MobileDataPackage { get; set; }

        public abstract void IncludeProductInformation(SubmitOneTimeRequest request);
        public abstract void IncludeProductInformation(VerificationRequest request);
    }
}
