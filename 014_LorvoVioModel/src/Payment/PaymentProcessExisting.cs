/*
 * Payment process for an existing saved beneficiary. LoadDetailsForRecipient selects the
 * beneficiary by its identifier, sets it as the payment's selected recipient, and rebuilds the
 * payees, from-accounts and transaction limit from that one response. Validate then sends a
 * verification request with amount, account and reference.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Model.Payment.ProductInformation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;

namespace LorvoVio.Model.Payment
{
    internal class PaymentProcessExisting : PaymentProcess
    {
        /// <summary>
        /// The saved recipient whose Identifier is sent as PayId when its details are loaded.
        /// </summary>
        private readonly Recipient _recipient;

        public PaymentProcessExisting(Payment payment, Recipient recipient) : base(payment)
        {
            _recipient = recipient;
            QueryBillerForPaymentDetailsTask = new PaymentProcessTaskQueryBillerForPaymentDetails();
        }

        public override async Task LoadDetailsForRecipient()
        {
            var request = new PaymentDetailsRequest() { PayId = _recipient.Identifier };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IPayment>().SelectBeneficiary(request);

            var recipient = new RecipientDetailed();
            // Pay is passed directly here, while the lines below read Pay through null-conditional
            // access.
            recipient.PopulateFromResponse("BillPaymentDetailsResponse.Pay", response.Content.Pay);

            PopulatePayees(response.Content.Pay);

            // Replaces any recipient selected earlier with the detailed one just built.
            Payment.SelectedRecipient = recipient;
            PopulateFromAccounts(response.Content.FrActLst);
            PopulateTransactionLimit(response.Content.Pay?.TxnLmt);
        }

        public override async Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, IPaymentProductInformation paymentProductInformation = null, Dictionary<string, string> additionalReferenceParameters = null)
        {
            var request = new VerificationRequest() { Amt = amount, FrActNo = fromAccountNumber, PmtRem = reference };

            // Optional product information can set further request fields, such as RefNo or bundle
            // ids.
            paymentProductInformation?.IncludeProductInformation(request);

            var response = await StateModel.DependencyInjectionContainer.Resolve<IPayment>().Validate(request, additionalReferenceParameters);
            PopulateFromResponse(response.Content);
        }

        private void PopulatePayees(PayDetails billerPayDetails)
        {
            var payees = new List<Payee>();
            // A null Pay or a null or empty BillLst gives an empty payee list.
            var biller = billerPayDetails?.BillLst;
            if (!biller.IsNullOrEmpty())
            {
                foreach (var currentBiller in biller)
                {
                    // Always a plain Payee here, unlike the airtime flow, which can create
                    // PayeePresentment.
                    var payee = new Payee();
                    payee.PopulateFromResponse(currentBiller);
                    payees.Add(payee);
                }
            }
            Payment.Payees = payees;
        }
    }
}
