/*
 * Once-off card payment process: loading fetches from-accounts and the transaction limit with no
 * request parameters. Validation optionally saves the card first, then verifies the payment.
 * Unlike the other processes it stores only the returned transaction reference number rather than
 * calling PopulateFromResponse.
 */
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Payment
{
    internal class PaymentProcessOnceOffJalmelio : PaymentProcess
    {
        public PaymentProcessOnceOffJalmelio(Payment payment) : base(payment)
        {
        }

        public override async Task LoadDetailsForRecipient()
        {
            var response = await StateModel.DependencyInjectionContainer
                .Resolve<IPayment>()
                .GetOnceOffCardPaymentDetails();

            var accounts = response.Content.FrActLst;

            PopulateFromAccounts(accounts);
            PopulateTransactionLimit(response.Content.TxnLmt);
        }

        public override async Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, ProductInformation.IPaymentProductInformation paymentValidate = null, System.Collections.Generic.Dictionary<string, string> additionalReferenceParameters = null)
        {
            // The selected recipient must be a RecipientDetailedNew; otherwise recipientNew is
            // null and reading Save throws.
            var recipientNew = Payment.SelectedRecipient as RecipientDetailedNew;

            // The save is awaited before verification, so an exception from it stops the
            // verification request being sent.
            if (recipientNew.Save)
            {
                var saveBeneficiaryRequest = new CardPaymentOnceOffJalmelioCardSaveRequest()
                {
                    CardNo = recipientNew.Payee.ReferenceValues.Value,
                    CardNm = recipientNew.Name
                };
                await StateModel.DependencyInjectionContainer.Resolve<IPayment>().SaveOnceOffJalmelioCard(saveBeneficiaryRequest);
            }

            // The card number comes from the payee's reference value and the card name from the
            // recipient's Name, the same values used for the save.
            var request = new CardPaymentOnceOffJalmelioCardValidateRequest()
            {
                Amt = amount,
                FrActNo = fromAccountNumber,
                PmtRem = reference,
                Curr = currencyCode,
                CardNo = recipientNew.Payee.ReferenceValues.Value,
                CardNm = recipientNew.Name
            };
            var response = await StateModel.DependencyInjectionContainer.Resolve<IPayment>().VerifyOnceOffJalmelioCard(request);

            // Only the reference number is kept from the response, on
            // Payment.ValidateTransactionReferenceNumber.
            Payment.ValidateTransactionReferenceNumber = response.Content.TxnRefNo;
        }
    }
}
