/*
 * Once-off government payment process: loading fetches only from-accounts and the transaction
 * limit for the payment type. Validation submits a one-time request for the selected presentment
 * payee and never saves it as a beneficiary.
 */
using System.Threading.Tasks;
using LorvoVio.Model.Payment.ProductInformation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;

namespace LorvoVio.Model.Payment
{
    internal class PaymentProcessOnceOffGovernment : PaymentProcess
    {
        public PaymentProcessOnceOffGovernment(Payment payment) : base(payment)
        {
            // Supplies the biller-query task for presentment payees.
            QueryBillerForPaymentDetailsTask = new PaymentProcessTaskQueryBillerForPaymentDetails();
        }

        public override async Task LoadDetailsForRecipient()
        {
            var request = new ListBillersRequest()
            {
                PayTyp = PaymentEnumMapper.ToStringValue(Payment.PaymentType),
                BilTyp = null
            };

            var response = await StateModel.DependencyInjectionContainer
                .Resolve<IPayment>()
                .InitializeOnceOff(request);

            // Payees and own mobile number are not set here, unlike PaymentProcessOnceOff, so the
            // payee must come from elsewhere.
            PopulateFromAccounts(response.Content.FrActLst);
            PopulateTransactionLimit(response.Content.TxnLmt);
        }

        public override async Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, IPaymentProductInformation paymentValidate = null, Dictionary<string, string> additionalReferenceParameters = null)
        {
            var selectedRecipient = Payment.GetRecipient<RecipientDetailed>();
            // The selected recipient's Payee must be a PayeePresentment; otherwise the as cast
            // yields null and the next field read throws NullReferenceException.
            var payeePresentment = selectedRecipient.Payee as PayeePresentment;
            var request = new SubmitOneTimeRequest()
            {
                Amt = amount,
                FrActNo = fromAccountNumber,
                Curr = currencyCode,
                BilId = payeePresentment.Identifier,
                Refno = payeePresentment.ReferenceValues.Value,
                BlHodAd = string.Empty,
                BlHodNm = string.Empty,
                SaveBen = false
            };

            var response = await StateModel.DependencyInjectionContainer
                .Resolve<IPayment>()
                .ValidateOnceOff(request, additionalReferenceParameters);

            PopulateFromResponse(response.Content);
        }
    }
}
