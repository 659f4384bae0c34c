/*
 * Loads details for paying one of the user's own cards, identified by the account number in the
 * recipient's Tag. It fills in from-accounts, the transaction limit and credit-card payment
 * details. Validation is inherited from PaymentProcessExistingCard.
 */
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Payment
{
    internal class PaymentProcessExistingCardOwn : PaymentProcessExistingCard
    {
        public PaymentProcessExistingCardOwn(Payment payment, Recipient recipient) : base(payment, recipient)
        {
        }

        public override async Task LoadDetailsForRecipient()
        {
            // Only a BeneficiarySummary tag triggers the load; any other Tag, or null, leaves the
            // Payment unchanged.
            if (Recipient.Tag is BeneficiarySummary beneficiarySummary)
            {
                // The beneficiary's ActNo is sent as ToActNo; the recipient's Identifier is not
                // used here.
                var request = new CardPaymentExistingOwnDetailsRequest() { ToActNo = beneficiarySummary.ActNo };
                var response = await StateModel.DependencyInjectionContainer.Resolve<IPayment>().GetExistingOwnCardPaymentDetails(request);

                PopulateFromAccounts(response.Content.FrActLst);
                // Pay is dereferenced directly, so the response must contain it.
                PopulateTransactionLimit(response.Content.Pay.TxnLmt);
                PopulateCreditCardPaymentDetails(response.Content.Pay.CreditCardAccountJSONBean);
            }
        }

        private void PopulateCreditCardPaymentDetails(CardPaymentExistingOwnDetails ccPaymentDetails)
        {
            var creditCardPaymentDetails = new CreditCardPaymentDetails();
            creditCardPaymentDetails.PopulateFromResponse(ccPaymentDetails);

            // Replaces the payment's credit-card details with a new object on every load.
            Payment.CreditCardPaymentDetails = creditCardPaymentDetails;
        }
    }
}
