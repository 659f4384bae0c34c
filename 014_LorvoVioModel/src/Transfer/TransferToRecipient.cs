/*
 * Holds the state shared by transfers to a recipient: recipient lists and selection, currencies,
 * charges, payment reasons, sender/receiver details, instant payment options and validation
 * results. Derived transfers call the protected populate methods to copy gateway responses into
 * model types. Callers record their choices through SetNotOnUsValidateRequestParameter and
 * DidSelectInstantPayment, which a derived Validate then reads when it builds its request. Each
 * list is replaced rather than appended to. The currency, country, charge, reason and
 * sender/receiver populators turn a null or empty array into an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Model.Internals;
using GatewayClient = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;

namespace LorvoVio.Model.Transfer
{
    public abstract class TransferToRecipient : Transfer
    {
        public IReadOnlyList<Recipient> Recipients { get; protected set; }
        public List<CurrencyCode> AvailableCurrencies { get; protected set; }
        public SelectedRecipientDetails Recipient { get; protected set; }
        public bool InstantPaySelected { get; private set; }
        public InstantPaymentDetails InstantPaymentDetails { get; protected set; }
        public string TransactionChargeMessage { get; protected set; }
        public List<Country> CountryList { get; protected set; }
        public KeyValueInformation Charge { get; protected set; }
        public IReadOnlyList<Charge> ChargeList { get; protected set; } 
        /// <summary>
        /// True only when the last PopulateChargeList produced at least one entry; for example, two
        /// charge descriptions give true and none give false. The same pattern holds for the reason
        /// and sender/receiver flags below.
        /// </summary>
        public bool IsChargeDescriptionRequired => !ChargeList.IsNullOrEmpty();
        public IReadOnlyList<PaymentReason> PaymentReasonList { get; protected set; }
        public bool IsPaymentReasonRequired => !PaymentReasonList.IsNullOrEmpty();
        public KeyValueInformation PaymentReason { get; protected set; }
        public string Remittance1 { get; protected set; }
        public string Remittance2 { get; protected set; }
        public string Remittance3 { get; protected set; }
        public IReadOnlyList<SenderReceiverDetails> SenderReceiverDetailsList { get; protected set; }
        public bool IsSenderReceiveRequired =>  !SenderReceiverDetailsList.IsNullOrEmpty();
        public KeyValueInformation SenderReceiverInformation { get; protected set; }
        public string SenderReceiverInformation1 { get; protected set; }
        public string SenderReceiverInformation2 { get; protected set; }
        public string TransactionMessage { get; protected set; }
        /// <summary>
        /// Set only in the validation populate method, from the FX rate and the converted
        /// equivalent amount.
        /// </summary>
        public Money QuotedCurrency { get; private set; }

        public Money ForeignExchangeEquivalentAmount { get; protected set; }
        /// <summary>
        /// The lists start empty so the Is...Required flags read false and callers can enumerate
        /// before any response arrives; Recipient stays null until a selection or PayInfo sets it.
        /// </summary>
        public TransferToRecipient()
        {
            Recipients = new List<Recipient>();
            AvailableCurrencies = new List<CurrencyCode>();
            CountryList = new List<Country>();
            ChargeList = new List<Charge>();
            PaymentReasonList = new List<PaymentReason>();
            SenderReceiverDetailsList = new List<SenderReceiverDetails>();
        }

        /// <summary>
        ///     Sets the not on us validate request parameter. 
        /// </summary>
        /// <param name="charge">The charge.</param>
        /// <param name="paymentReason">The payment reason.</param>
        /// <param name="remittance1">The remittance1.</param>
        /// <param name="remittance2">The remittance2.</param>
        /// <param name="remittance3">The remittance3.</param>
        public void SetNotOnUsValidateRequestParameter(KeyValueInformation charge, KeyValueInformation paymentReason, KeyValueInformation senderReceiverInformation, string remittance1, string remittance2, string remittance3, string senderReceiverInformation1, string senderReceiverInformation2)
        {
            // These values are read only when a derived Validate builds its request, so they must
            // be set before Validate runs.
            Charge = charge;
            PaymentReason = paymentReason;
            SenderReceiverInformation = senderReceiverInformation;
            Remittance1 = remittance1;
            Remittance2 = remittance2;
            Remittance3 = remittance3;
            SenderReceiverInformation1 = senderReceiverInformation1;
            SenderReceiverInformation2 = senderReceiverInformation2;
        }

        /// <summary>
        ///     Determine if the instant payment is going to be send. 
        /// </summary>
        /// <param name="IPSSelected">True if ISP was selected, else false.</param>
        public void DidSelectInstantPayment(bool IPSSelected)
        {
            // A derived Validate sends MakeInstantPay as "Y" when this is true and as null
            // otherwise.
            InstantPaySelected = IPSSelected;
        }

        /// <summary>
        /// Replaces the whole recipient list, converting each summary with Recipient.FromResponse.
        /// </summary>
        protected void PopulateFromResponse(GatewayClient.RequestResponseDto.BeneficiarySummary[] beneficiaries) =>
            Recipients = beneficiaries
                .Select(LorvoVio.Model.Recipient.FromResponse).ToList();

        protected void PopulateFromResponse(PayInfo payInfo)
        {
            // Creates a selection if none exists; otherwise it overwrites only these three fields
            // on the existing one and keeps any other details already set.
            if (Recipient == null)
            {
                Recipient = new SelectedRecipientDetails();
            }

            Recipient.Identifier = payInfo.PayId;
            Recipient.Name = payInfo.PayNckNam;
            Recipient.AccountNumber = payInfo.ActNo;
        }

        protected void PopulateInstantPaymentDetails(bool instantPaymentSupport, string instantPaymentCharges, string instantPaymentTransactionLimit)
        {
            // When instant payment is unsupported, InstantPaymentDetails is left untouched, so a
            // value from an earlier account selection remains.
            if (instantPaymentSupport) // if isp true
            {
                InstantPaymentDetails = new InstantPaymentDetails(instantPaymentTransactionLimit, instantPaymentCharges);
            }
        }

        protected void PopulateFromResponse(
            GatewayClient.RequestResponseDto.Currency[] currencies, string currency = null)
        {
            // Reset first so currencies from a previous account selection do not linger alongside
            // the new ones.
            AvailableCurrencies = new List<CurrencyCode>();

            if (!currencies.IsNullOrEmpty())
            {
                foreach (var item in currencies)
                {
                    AvailableCurrencies.Add(GatewayDataConversionsToModel.CurrencyCode("currLst.key", item.Key));
                }
            }
        }

        protected void PopulateFromResponse(
            GatewayClient.RequestResponseDto.GatewayCurrency[] currencies) {
            // Same reset as the other overload, here reading each currency from the Curr field
            // instead of Key.
            AvailableCurrencies = new List<CurrencyCode>();

            if (!currencies.IsNullOrEmpty())
            {
                foreach (var item in currencies)
                {
                    AvailableCurrencies.Add(GatewayDataConversionsToModel.CurrencyCode("currLst.curr", item.Curr));
                }
            }
        }

        internal void PopulateFromResponse(Money amount, string reference, string transactionReferenceNumber, string chargeMessage, GatewayMoney foreignExchangeEquivalentAmount, string foreignExchangeRate = null)
        {
            // Records the validated amount and reference next to the gateway's reference number,
            // which Execute later sends.
            Amount = amount;
            Reference = reference;
            ValidateTransactionReferenceNumber = transactionReferenceNumber;
            TransactionChargeMessage = chargeMessage;
            ForeignExchangeEquivalentAmount = GatewayDataConversionsToModel.Money(
                nameof(ForeignExchangeEquivalentAmount), foreignExchangeEquivalentAmount);
            // Must follow the previous assignment because it uses the converted equivalent amount;
            // the rate string may be null when the caller omits it.
            QuotedCurrency = GatewayDataConversionsToModel.ConvertFxRateToMoney(foreignExchangeRate, ForeignExchangeEquivalentAmount);

        }


        protected void PopulateCountryList(GatewayClient.RequestResponseDto.Country[] cnrLst)
        {
            // Starts empty so a null or empty array clears any earlier country list.
            var countryList = new List<Country>();

            if (!cnrLst.IsNullOrEmpty())
            {
                countryList =  cnrLst.Select(item =>
                {
                    var country = new Country();
                    country.PopulateFromResponse(item);
                    return country;
                }).ToList();
            }
            CountryList = countryList;
        }

        /// <summary>
        ///     Populates the charge list.
        /// </summary>
        /// <param name="chrgesDesc">The chrges desc.</param>
        protected void PopulateChargeList(ChargeDescription[] chrgesDesc)
        {
            // Each description becomes a new Charge filled by its own PopulateFromResponse; a null
            // or empty array leaves the list empty.
            var chargeList = new List<Charge>();

            if (!chrgesDesc.IsNullOrEmpty())
            {
                chargeList = chrgesDesc.Select(item =>
                {
                    var charge = new Charge();
                    charge.PopulateFromResponse(item);
                    return charge;
                }).ToList();
            }

            // This list is what IsChargeDescriptionRequired checks.
            ChargeList = chargeList;
        }

        /// <summary>
        ///     Populates the payment reason list.
        /// </summary>
        /// <param name="payRsonDtls">The pay rson DTLS.</param>
        protected void PopulatePaymentReasonList(PayReason[] payRsonDtls)
        {
            var paymentReasonList = new List<PaymentReason>();

            if (!payRsonDtls.IsNullOrEmpty())
            {
                paymentReasonList = payRsonDtls.Select(item =>
                {
                    var paymentReason = new PaymentReason();
                    paymentReason.PopulateFromResponse(item);
                    return paymentReason;
                }).ToList();
            }

            // PaymentReasonList drives IsPaymentReasonRequired, so an empty response hides the
            // reason choice.
            PaymentReasonList = paymentReasonList;
        }
        protected void PopulateSenderReceiverList(SenderReceiverDescription[] sendRecLst)
        {
            // Same build-then-replace pattern: a null or empty array gives an empty list, which
            // makes IsSenderReceiveRequired false.
            var senderReceiverDetailsList = new List<SenderReceiverDetails>();

            if (!sendRecLst.IsNullOrEmpty())
            {
                senderReceiverDetailsList = sendRecLst.Select(item =>
                {
                    var senderReceiverInformation = new SenderReceiverDetails();
                    senderReceiverInformation.PopulateFromResponse(item);
                    return senderReceiverInformation;
                }).ToList();
            }

            SenderReceiverDetailsList = senderReceiverDetailsList;
        }
    }
}
