/*
 * Adds a package value to payment requests, taking it from a caller-supplied delegate.
 */
using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;

namespace LorvoVio.Model.Payment.ProductInformation
{
    public class BillPaymentPackageProductInformation : IPaymentProductInformation
    {
        /// <summary>
        /// Called at each include, so the value is read when the request is built, not when this
        /// object is constructed.
        /// </summary>
        private Func<string> _packageValDelegate;

        public BillPaymentPackageProductInformation(Func<string> packageValDelegate)
        {
            _packageValDelegate = packageValDelegate;
        }

        public void IncludeProductInformation(SubmitOneTimeRequest request)
        {
            // The one-time request receives the value as Pkg, while the verification request
            // receives it as RefNo.
            request.Pkg = _packageValDelegate();
        }

        public void IncludeProductInformation(VerificationRequest request)
        {
            request.RefNo = _packageValDelegate();
        }
    }
}
