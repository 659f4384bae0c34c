/*
 * Once-off airtime payment process: loads the billers for the payment type along with the
 * from-accounts and transaction limit, then validates a one-time submission for a new recipient.
 * It is the only process shown that picks PayeePresentment for billers flagged as bundle or
 * presentment, and it labels each payee with its biller category.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Model.Payment.ProductInformation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.Model.Payment
{
    internal class PaymentProcessAirtimeOnceOff : PaymentProcess
    {
        public PaymentProcessAirtimeOnceOff(Payment payment) : base(payment)
        {
            // Supplies the biller-query task that the base PaymentProcess exposes for presentment
            // payees.
            QueryBillerForPaymentDetailsTask = new PaymentProcessTaskQueryBillerForPaymentDetails();
        }

        public override async Task LoadDetailsForRecipient()
        {
            var request = new ListBillersRequest()
            {
                BilTyp = PaymentEnumMapper.ToStringValue(Payment.PaymentType),
                PayTyp = null
            };
            var response = await StateModel.DependencyInjectionContainer
                .Resolve<IPayment>()
                .InitializeOnceOff(request);

            // The user's own mobile number comes from the same initialisation response.
            Payment.OwnMobileNumber = response.Content.OwnMobNum;
            PopulatePayees(response.Content.BillCatLst, response.Content.BillLst);

            PopulateFromAccounts(response.Content.FrActLst);
            PopulateTransactionLimit(response.Content.TxnLmt);
        }

        public override async Task Validate(string fromAccountNumber, string amount, string currencyCode, string reference, IPaymentProductInformation paymentValidate = null, Dictionary<string, string> additionalReferenceParameters = null)
        {
            // The selected recipient must be a RecipientDetailedNew with a Payee set, because
            // Payee is dereferenced without a check.
            var _new = Payment.GetRecipient<RecipientDetailedNew>();

            var request = new SubmitOneTimeRequest()
            {
                Amt = amount,
                FrActNo = fromAccountNumber,
                Curr = currencyCode,
                BilId = _new.Payee.Identifier,
                Refno = _new.Payee.ReferenceValues.Value,
                BlHodAd = string.Empty,
                BlHodNm = string.Empty
            };

            // NickName and SaveBen are set only when the recipient is to be saved; otherwise they
            // keep the request's defaults.
            if (_new.Save)
            {
                request.NickName = _new.Name;
                request.SaveBen = true;
            }

            // Product information is applied after the base fields, so it can overwrite them, for
            // example Curr from a data bundle's currency.
            if (paymentValidate != null)
            {
                paymentValidate.IncludeProductInformation(request);
            }
            
            var response = await StateModel.DependencyInjectionContainer.Resolve<IPayment>().ValidateOnceOff(request, additionalReferenceParameters);
            PopulateFromResponse(response.Content);
        }

        private void PopulatePayees(BillerCategory[] billerCategories, Biller[] billers)
        {
            var payees = new List<Payee>();

            // Null or empty billers still replace Payment.Payees, with an empty list.
            if (!billers.IsNullOrEmpty())
            {
                foreach (var currentPayee in billers)
                {
                    Payee payee;
                    // Either flag is enough to make the payee a PayeePresentment, which the
                    // biller-query task accepts.
                    if (currentPayee.BundleFlg || currentPayee.PrFlg)
                    {
                        payee = new PayeePresentment();
                    }
                    else
                    {
                        payee = new Payee();
                    }

                    payee.PopulateFromResponse(currentPayee);
                    // The category is the label of the first category whose TypKey equals the
                    // biller's BilTyp. For a biller with BilTyp "A" and a category {TypKey "A",
                    // TypLabl "Mobile"}, the category is "Mobile"; no match or a null array gives
                    // "".
                    var category = billerCategories?.FirstOrDefault(x => x.TypKey == currentPayee.BilTyp)?.TypLabl ?? string.Empty;
                    payee.Category = category;

                    payees.Add(payee);
                }
            }

            Payment.Payees = payees;
        }
    }
}
