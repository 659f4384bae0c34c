/*
 * Runs the gateway calls that take a transfer from setup to execution, writing each response into
 * the shared InternationalTransfer object that every processor holds. TransferProcessorCreator
 * picks the processor: a once-off one when asked, otherwise one chosen by TransferType for
 * existing recipients. The existing-recipient flow is Initialize (recipients and source accounts),
 * then SelectRecipientAndFromAccount (currencies, charges, payment reasons, limit), then the
 * amount-based Validate (stores TransactionValidated), then Execute (stores TransactionDetails).
 * The once-off flow loads every list in Initialize and validates with a new-recipient payload.
 * Methods that do not belong to a flow throw NotSupportedException.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InternationalTransfer
{
    /// <summary>
    /// Static factory class for creating instances of <see cref="ITransferProcessor"/> based on the
    /// target <see cref="TransferType"/>.
    /// </summary>
    internal static class TransferProcessorCreator
    {
        /// <summary>
        /// The onceOff flag is checked before TransferType, so onceOff true with
        /// RealTimeGrossSettlement still gives TransferProcessorOnceOff. That processor's
        /// Initialize then turns the type into a TxnTyp code.
        /// </summary>
        public static ITransferProcessor Create(InternationalTransfer transfer, bool onceOff)
        {
            ITransferProcessor processor = null;

            if (onceOff)
            {
                processor = new TransferProcessorOnceOff(transfer);
            }
            else
            {
                switch (transfer.TransferType)
                {
                    case TransferType.International:
                        processor = new TransferProcessorExistingRecipientInternational(transfer);
                        break;

                    case TransferType.RealTimeGrossSettlement:
                        processor = new TransferProcessorExistingRecipientRealTimeGrossSettlement(transfer);
                        break;

                    default:
                        // Any TransferType other than International or RealTimeGrossSettlement
                        // fails here with a plain Exception naming the type, so a new type needs
                        // its own processor and case.
                        throw new Exception($"{nameof(TransferProcessorCreator)} cannot create an {nameof(ITransferProcessor)} for the {nameof(TransferType)} {transfer.TransferType}. Please implement an {nameof(ITransferProcessor)} for {transfer.TransferType} {nameof(TransferType)}.");
                }
            }

            return processor;
        }
    }

    /// <summary>
    /// Base class for processing transfers from existing recipient (International or RealTimeGrossSettlement).
    /// </summary>
    internal abstract class TransferProcessorExistingRecipientBase : TransferProcessorBase
    {
        public override bool IsOnceOff => false;

        protected TransferProcessorExistingRecipientBase(InternationalTransfer internationalTransfer)
            : base(internationalTransfer)
        {
        }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.RecipientList"/>.
        /// </summary>
        protected void PopulateRecipients(BeneficiaryList[] payLst)
        {
            // Starting from an empty list means a null or empty gateway array replaces
            // RecipientList with an empty list rather than leaving recipients from an earlier
            // call.
            var convert = new System.Collections.Generic.List<Recipient>();

            if (!payLst.IsNullOrEmpty())
            {
                foreach (var bnfLst in payLst)
                {
                    // Flattens the nested groups in order. For example, two BeneficiaryList
                    // entries holding 3 and 2 summaries give 5 recipients.
                    foreach (var bnfSummary in bnfLst.BnfLst)
                    {
                        var recipient = new Recipient();
                        // The dotted source name PayLst.BnfLst is passed along with each summary
                        // so the conversion knows which response field it came from.
                        recipient.PopulateFromResponse(nameof(InitializeResponse.PayLst) + "." + nameof(BeneficiaryList.BnfLst), bnfSummary);
                        convert.Add(recipient);
                    }
                }
            }

            InternationalTransfer.RecipientList = convert;
        }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.CurrencyList"/>.
        /// </summary>
        /// <param name="currLst">The CurrencyCodeValue[] array from the response from Initialize.</param>
        protected void PopulateCurrencyList(CurrencyCodeValue[] currLst)
        {
            var convert = new System.Collections.Generic.List<CurrencyCode>();

            if (!currLst.IsNullOrEmpty())
            {
                // Each entry's Curr value is converted to a CurrencyCode, labelled with the path
                // CurrLst.Curr.
                convert = currLst.Select(item => GatewayDataConversionsToModel.CurrencyCode(nameof(InitializeResponse.CurrLst) + "." + nameof(CurrencyCodeValue.Curr), item.Curr)).ToList();
            }

            InternationalTransfer.CurrencyList = convert;
        }
    }

    /// <summary>
    /// Processes existing recipient International transfer.
    /// </summary>
    internal class TransferProcessorExistingRecipientInternational : TransferProcessorExistingRecipientBase, ITransferProcessor
    {
        /// <summary>
        /// Constructor that accepts the target <see cref="InternationalTransfer"/>.
        /// </summary>
        public TransferProcessorExistingRecipientInternational(InternationalTransfer internationalTransfer)
            : base(internationalTransfer)
        {
        }

        /// <summary>
        /// Initializes the processing of a transfer.
        /// </summary>
        public async Task Initialize()
        {
            // The gateway service is resolved from the dependency container on each call rather
            // than held by the processor.
            var response = await StateGatewayClient.DependencyContainer.Resolve<IInternationalTransfer>().Initialize();

            // Both RecipientList and FromAccountList are replaced, so calling Initialize again
            // discards any earlier recipients and accounts.
            PopulateRecipients(response.Content.PayLst);
            PopulateFromAccounts(response.Content.SrcLst);
        }

        /// <summary>
        /// Validates a transfer.
        /// </summary>
        public Task Validate(NewRecipientValidate recipientNewValidate)
        {
            // Existing-recipient international transfers validate only through the amount-based
            // overload, so this new-recipient overload is not supported.
            throw new NotSupportedException();
        }

        public async Task SelectRecipientAndFromAccount(Recipient recipient, Account fromAccount)
        {
            // The gateway identifies the pair by the recipient's Identifier and the account's
            // Number.
            var request = new SelectRecipientAndFromAccountRequest { PayId = recipient.Identifier, FrActNo = fromAccount.Number };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IInternationalTransfer>().SelectRecipientAndFromAccount(request);
            // The three lists are always replaced. PopulateTransactionLimit only writes when the
            // response carries a limit, so a null TxnLmt keeps the earlier TransactionLimit.
            PopulateCurrencyList(response.Content.CurrLst);
            PopulateChargeList(response.Content.ChrgesDesc);
            PopulatePaymentReasonList(response.Content.PayRsonDtls);
            PopulateTransactionLimit(response.Content.TxnLmt);
        }

        public async Task Validate(Money amount, string selectedChargeKey, string selectedPaymentReasonKey, string selectedPaymentDetailsKey, string remittance, string reference, double? negotiatedRate = null, string negotiatedRateReference = null)
        {
            // FxRt stays null when no negotiated rate is given. Otherwise InvariantCulture fixes
            // the decimal point, so 18.25 is sent as "18.25" whatever the device culture.
            var request = new ValidateRequest
            {
                Curr = amount.Code.ToString(),
                TxnAmt = GatewayDataConversionsFromModel.FromMoney(amount),
                ChDesc = selectedChargeKey,
                PayRson = selectedPaymentReasonKey,
                PayDtls = selectedPaymentDetailsKey,
                Rem1 = remittance,
                TxnNot = reference,
                FxRt = negotiatedRate?.ToString(System.Globalization.CultureInfo.InvariantCulture),
                FxRef = negotiatedRateReference
            };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IInternationalTransfer>().Validate(request);

            // A new TransactionValidated is built on every call, so each Validate fully replaces
            // the previous result on the transfer.
            var transactionValidated = new TransactionValidated();
            transactionValidated.PopulateFromResponse(response.Content);
            InternationalTransfer.TransactionValidated = transactionValidated;
        }

        public async Task Execute(string transactionReferenceNumber)
        {
            var request = new ExecuteRequest { TxnRefNo = transactionReferenceNumber };

            // The pop-up flag is sent only when the country requires confirmation and the counter
            // is exactly 1. The counter then becomes 2 before the gateway call, so the next
            // Execute on the same transfer goes without ShowPopUp even if this call fails.
            if (StateModel.CountryCustomisation.InternationalTransfersRequireAccountHolderConfirmation && InternationalTransfer.ExecuteServiceCallCounter == 1)
            {
                request.ShowPopUp = "Y";
                InternationalTransfer.ExecuteServiceCallCounter++;
            }

            var response = await StateGatewayClient.DependencyContainer.Resolve<IInternationalTransfer>().Execute(request);
            // The static factory builds a fresh TransactionDetails from the execute response and
            // replaces any earlier one.
            InternationalTransfer.TransactionDetails = TransactionDetails.PopulateFromResponse(response.Content);
        }
    }

    /// <summary>
    /// Processes existing recipient Real time gross settlement.
    /// </summary>
    internal class TransferProcessorExistingRecipientRealTimeGrossSettlement : TransferProcessorExistingRecipientBase, ITransferProcessor
    {
        /// <summary>
        /// Constructor that accepts the target <see cref="InternationalTransfer"/>.
        /// </summary>
        public TransferProcessorExistingRecipientRealTimeGrossSettlement(InternationalTransfer internationalTransfer)
            : base(internationalTransfer)
        {
        }

        /// <summary>
        /// Initializes the processing of a transfer.
        /// </summary>
        public async Task Initialize()
        {
            // Same steps as the international processor, but every call goes to
            // IRealTimeGrossSettlementTransfer instead of IInternationalTransfer.
            var response = await StateGatewayClient.DependencyContainer.Resolve<IRealTimeGrossSettlementTransfer>().Initialize();

            PopulateRecipients(response.Content.PayLst);
            PopulateFromAccounts(response.Content.SrcLst);
        }

        public Task Validate(NewRecipientValidate recipientNewValidate)
        {
            // RTGS accepts only existing recipients, so this must not be implemented (never called).
            throw new NotSupportedException();
        }

        public async Task SelectRecipientAndFromAccount(Recipient recipient, Account fromAccount)
        {
            var request = new SelectRecipientAndFromAccountRequest { PayId = recipient.Identifier, FrActNo = fromAccount.Number };
            // The response is read field for field like the international one, so the same four
            // populate steps apply.
            var response = await StateGatewayClient.DependencyContainer.Resolve<IRealTimeGrossSettlementTransfer>().SelectRecipientAndFromAccount(request);
            PopulateCurrencyList(response.Content.CurrLst);
            PopulateChargeList(response.Content.ChrgesDesc);
            PopulatePaymentReasonList(response.Content.PayRsonDtls);
            PopulateTransactionLimit(response.Content.TxnLmt);
        }

        public async Task Validate(Money amount, string selectedChargeKey, string selectedPaymentReasonKey, string selectedPaymentDetailsKey, string remittance, string reference, double? negotiatedRate = null, string negotiatedRateReference = null)
        {
            var request = new ValidateRequest
            {
                Curr = amount.Code.ToString(),
                TxnAmt = GatewayDataConversionsFromModel.FromMoney(amount),
                ChDesc = selectedChargeKey,
                PayRson = selectedPaymentReasonKey,
                PayDtls = selectedPaymentDetailsKey,
                Rem1 = remittance,
                TxnNot = reference,
                FxRt = negotiatedRate?.ToString(System.Globalization.CultureInfo.InvariantCulture),
                FxRef = negotiatedRateReference
            };

            // The request is built exactly as for international transfers, including the
            // invariant-culture rate string.
            var response = await StateGatewayClient.DependencyContainer.Resolve<IRealTimeGrossSettlementTransfer>().Validate(request);

            var transactionValidated = new TransactionValidated();
            transactionValidated.PopulateFromResponse(response.Content);
            InternationalTransfer.TransactionValidated = transactionValidated;
        }

        /// <summary>
        /// Unlike the international and once-off processors, this Execute never sets ShowPopUp and
        /// never reads or changes ExecuteServiceCallCounter.
        /// </summary>
        public async Task Execute(string transactionReferenceNumber)
        {
            var request = new ExecuteRequest { TxnRefNo = transactionReferenceNumber };
            var response = await StateGatewayClient.DependencyContainer.Resolve<IRealTimeGrossSettlementTransfer>().Execute(request);
            InternationalTransfer.TransactionDetails = TransactionDetails.PopulateFromResponse(response.Content);
        }
    }

    /// <summary>
    /// Processes Once Off transfers.
    /// </summary>
    internal class TransferProcessorOnceOff : TransferProcessorBase, ITransferProcessor
    {
        public override bool IsOnceOff => true;

        public TransferProcessorOnceOff(InternationalTransfer internationalTransfer)
            : base(internationalTransfer)
        {
        }

        public async Task Initialize()
        {
            // The enum is cast to int. The member with value 0 maps to "INTL" and every other
            // value maps to "RTGS".
            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferOnceOff>().Initialize(
                new TransferOnceOffInitializeRequest()
                {
                    TxnTyp = (int)InternationalTransfer.TransferType == 0 ? "INTL" : "RTGS"
                });
            // With no select step in this flow, Initialize fills countries, currencies, charges,
            // payment reasons, source accounts and clearing networks at once. Countries and
            // clearing networks come from FtJsonMod, and the rest come from PaymentModel.
            PopulateCountryList(response.Content.FtJsonMod.CnrLst);
            PopulateCurrencyList(response.Content.PaymentModel.CurrLst);
            PopulateChargeList(response.Content.PaymentModel.ChrgesDesc);
            PopulatePaymentReasonList(response.Content.PaymentModel.PayRsonDtls);
            PopulateFromAccounts(response.Content.PaymentModel.SrcLst);
            PopulateClearingNetworks(response.Content.FtJsonMod);
        }

        public async Task Validate(NewRecipientValidate recipientNewValidate)
        {
            // The recipient details become the request through ToRequest. The once-off
            // PopulateFromResponse overload sets RecipientMaskedAccountNumber to an empty string
            // and leaves Amount unset.
            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferOnceOff>().Validate(recipientNewValidate.ToRequest());
            InternationalTransfer.TransactionValidated = new TransactionValidated();
            // The new object is attached to the transfer before it is filled, and is then
            // populated through the transfer's property.
            InternationalTransfer.TransactionValidated.PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// A once-off transfer has no saved recipient to select, so this step throws.
        /// </summary>
        public Task SelectRecipientAndFromAccount(Recipient recipient, Account fromAccount)
        {
            // This is invalid for once off transfers.
            throw new NotSupportedException();
        }

        public Task Validate(Money amount, string selectedChargeKey, string selectedPaymentReasonKey, string selectedPaymentDetailsKey, string remittance, string reference, double? negotiatedRate = null, string negotiatedRateReference = null)
        {
            // This is invalid for once off transfers.
            throw new NotSupportedException();
        }

        public async Task Execute(string transactionReferenceNumber)
        {
            var request = new TransferOnceOffExecuteRequest
            {
                TxnRefNo = transactionReferenceNumber
            };

            // Same confirmation rule as the international Execute: ShowPopUp is "Y" only on the
            // call made while the counter is 1, and the counter then moves to 2.
            if (StateModel.CountryCustomisation.InternationalTransfersRequireAccountHolderConfirmation == true
                && InternationalTransfer.ExecuteServiceCallCounter == 1)
            {
                request.ShowPopUp = "Y";
                InternationalTransfer.ExecuteServiceCallCounter = InternationalTransfer.ExecuteServiceCallCounter + 1;
            }

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferOnceOff>().Execute(request);

            InternationalTransfer.TransactionDetails = TransactionDetails.PopulateFromResponse(response.Content);
        }

        /// <summary>
        /// Populates the <see cref="InternationalTransfer.CountryList"/>.
        /// </summary>
        protected void PopulateCountryList(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Country[] cnrLst)
        {
            // An empty list is the fallback, so a null or empty country array still resets
            // CountryList.
            var convert = new System.Collections.Generic.List<Country>();

            if (!cnrLst.IsNullOrEmpty())
            {
                convert = cnrLst.Select(item =>
                {
                    // Each Country starts from two null constructor arguments and takes its values
                    // from the response item.
                    var country = new Country(null, null);
                    country.PopulateFromResponse(item);
                    return country;
                }).ToList();
            }

            InternationalTransfer.CountryList = convert;
        }

        /// <summary>
        /// This overload reads the Key of each Currency element and labels it currLst.Key, unlike
        /// the existing-recipient version, which reads CurrencyCodeValue.Curr.
        /// </summary>
        protected void PopulateCurrencyList(Currency[] currLst)
        {
            var convert = new System.Collections.Generic.List<CurrencyCode>();

            if (!currLst.IsNullOrEmpty())
            {
                convert = currLst.Select(item => GatewayDataConversionsToModel.CurrencyCode(nameof(currLst) + ".Key", item.Key)).ToList();
            }

            InternationalTransfer.CurrencyList = convert;
        }

        protected void PopulateClearingNetworks(FundTransfer fundTransfer)
        {
            var convert = new System.Collections.Generic.List<ClearingNetworkDetails>();

            // Only null is checked here. An empty CleNetLst passes through Select and ends as an
            // empty list.
            if (fundTransfer.CleNetLst != null)
            {
                convert =
                    fundTransfer.CleNetLst.Select(item =>
                       {
                           var model = new ClearingNetworkDetails();
                           // Each item is converted with the source name CleNetLst passed
                           // alongside it.
                           model.PopulateFromResponse(nameof(fundTransfer.CleNetLst), item);
                           return model;
                       })
                    .ToListNullSafe();
            }

            // ClearingNetworkDetails is always replaced, and is empty when the response has no
            // clearing networks.
            InternationalTransfer.ClearingNetworkDetails = convert;
        }
    }
}
