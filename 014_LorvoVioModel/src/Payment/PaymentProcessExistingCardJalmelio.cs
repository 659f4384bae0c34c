/*
 * Loads details for an existing card beneficiary by its identifier, sets the detailed recipient as
 * the payment's selected recipient, and fills in from-accounts and the transaction limit.
 * Validation is inherited from PaymentProcessExistingCard.
 */
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Payment
{
    internal class PaymentProcessExistingCardJalmelio : PaymentProcessExistingCard
    {
        public PaymentProcessExistingCardJalmelio(Payment payment, Recipient recipient) : base(payment, recipient)
        {
        }

        public override async Task LoadDetailsForRecipient()
        {
            var request = new CardPaymentExistingJalmelioDetailsRequest() { PayId = Recipient.Identifier };

            var response = await StateModel.DependencyInjectionContainer
                .Resolve<IPayment>()
                .GetExistingJalmelioCardPaymentDetails(request);

            var recipient = new RecipientDetailed();
            // Pay is passed without a null check, although the limit below reads it
            // null-conditionally.
            recipient.PopulateFromResponse("pay", response.Content.Pay);

            // Overwrites any previously selected recipient on the shared Payment.
            Payment.SelectedRecipient = recipient;
            PopulateFromAccounts(response.Content.FrActLst);
            PopulateTransactionLimit(response.Content.Pay?.TxnLmt);
        }
    }
}
