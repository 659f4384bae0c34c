/*
 * General once-off bill payment process: loads billers for the payment type along with own mobile
 * number, from-accounts and transaction limit, then validates a one-time submission for a new
 * recipient. Payees are built by PayeeCollection.PopulateFromResponse rather than locally.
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
    internal class PaymentProcessOnceOff : PaymentProcess
    {
        public PaymentProcessOnceOff(Payment payment) : base(payment)
        {
            QueryBillerForPaymentDetailsTask = new PaymentProcessTaskQueryBillerForPaymentDetails();
        }

        public override async Task LoadDetailsForRecipient()
        {
            var request = new ListBillersRequest()
            {
                PayTyp = PaymentEnumMapper.ToStringValue(Payment.PaymentType),
                BilTyp = null
            };

            // Data bundles swap the fields: PaymentType.DataBundle sends its mapped value as
            // BilTyp and leaves PayTyp null.
            if (Payment.PaymentType == PaymentType.DataBundle)
            {
                request = new ListBillersRequest()
                {
                    PayTyp = null,
                    BilTyp = PaymentEnumMapper.ToStringValue(Payment.PaymentType)
                };
            }

            var response = await StateModel.DependencyInjectionContainer
                .Resolve<IPayment>()
                .InitializeOnceOff(request);

            Payment.OwnMobileNumber = response.Content.OwnMobNum;
            Payment.Payees = PayeeCollection.PopulateFromResponse(response.Content.BillCatLst, response.Content.BillLst);

            PopulateFromAccounts(response.Content.FrActLst);
            PopulateTransactionLimit(response.Content.TxnLmt);
        }

        public override async Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, IPaymentProductInformation paymentProductInformation = null, Dictionary<string, string> additionalReferenceParameters = null)
        {
            // The selected recipient must be a RecipientDetailedNew; its Payee is read for the
            // biller id and reference.
            var _new = Payment.GetRecipient<RecipientDetailedNew>();

            var request = new SubmitOneTimeRequest()
            {
                Amt = amount,
                FrActNo = fromAccountNumber,
                Curr = currencyCode,
                BilId = _new.Payee?.Identifier,
                Refno = _new.Payee.ReferenceValues.Value,
                BlHodAd = string.Empty,
                BlHodNm = string.Empty,
                SaveBen = _new.Save,
                NickName = _new.Save ? _new.Name : string.Empty
            };

            // Runs after the base fields are set, so bundle product information can overwrite Curr
            // or clear Amt.
            paymentProductInformation?.IncludeProductInformation(request);

            var oneTimePasswordResponse = await StateModel.DependencyInjectionContainer.Resolve<IPayment>().ValidateOnceOff(request, additionalReferenceParameters);
            PopulateFromResponse(oneTimePasswordResponse.Content);
        }
    }
}
