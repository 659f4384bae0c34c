/*
 * Abstract base for paying an existing card beneficiary: it keeps the recipient given at
 * construction and supplies a shared Validate. Subclasses implement LoadDetailsForRecipient to
 * fetch the card-specific details.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Model.Payment.ProductInformation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryMaintenance;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;

namespace LorvoVio.Model.Payment
{
    internal abstract class PaymentProcessExistingCard : PaymentProcess
    {
        /// <summary>
        /// Set once in the constructor; subclasses read its Identifier or Tag to build their detail
        /// requests.
        /// </summary>
        protected Recipient Recipient { get; }

        internal PaymentProcessExistingCard(Payment payment, Recipient recipient) : base(payment)
        {
            Recipient = recipient;
        }

        public override async Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, IPaymentProductInformation paymentValidate = null, Dictionary<string, string> additionalReferenceParameters = null)
        {
            // Only amount, from-account and reference are sent; the product-information argument
            // is not applied in this override.
            var request = new VerificationRequest() { Amt = amount, FrActNo = fromAccountNumber, PmtRem = reference };
            var response = await StateModel.DependencyInjectionContainer.Resolve<IPayment>().Validate(request, additionalReferenceParameters);
            PopulateFromResponse(response.Content);
        }
    }
}
