using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.Transfer
{
    /// <summary>
    /// Runs a once-off transfer to a recipient entered by hand instead of one picked from a saved
    /// list. The expected order is Initialize, then FromAccountSelected and SetNewRecipient, then
    /// Validate with the amount and reference, then Execute. Initialize loads the source accounts,
    /// limit, currencies, countries, charges, payment reasons and sender/receiver options.
    /// SetNewRecipient keeps the bank and address values in private fields that only Validate
    /// reads, so a repeated validation sends the same values again. Every gateway call goes through
    /// the ITransferOnceOff service resolved from the shared dependency container.
    /// </summary>
    public class TransferDomesticOnceOff : TransferToRecipient
    {
        /// <summary>
        /// Set once in the constructor. No method in this class reads it.
        /// </summary>
        public TransferDomesticOnceOffType TransferType { get; }

        /// <summary>
        /// Sent to the gateway as SaveBen on every validation.
        /// </summary>
        public bool SaveRecipient { get; private set; }

        public TransferDomesticOnceOff(TransferDomesticOnceOffType transferType)
        {
            TransferType = transferType;
        }

        /// <summary>
        /// The transaction type is passed to the gateway unchanged. This call is where FromAccounts
        /// and the option lists get filled, so it comes before the caller offers choices.
        /// </summary>
        public async Task Initialize(string transactionType)
        {
            var request = new TransferOnceOffInitializeRequest()
            {
                TxnTyp = transactionType
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferOnceOff>().Initialize(request);

            PopulateFromResponse(response.Content.PaymentModel.SrcLst);
            PopulateFromResponse(response.Content.PaymentModel.TxnLmt);
            // No second value is passed here, unlike TransferDomesticToObsato.RecipientSelected,
            // which passes the response's Curr.
            PopulateFromResponse(response.Content.PaymentModel.CurrLst, null);
            // The null-conditional means a missing FtJsonMod gives a null country list instead of
            // an exception. The PaymentModel reads around it have no such guard.
            PopulateCountryList(response.Content.FtJsonMod?.CnrLst);
            PopulateChargeList(response.Content.PaymentModel.ChrgesDesc);
            PopulatePaymentReasonList(response.Content.PaymentModel.PayRsonDtls);
            PopulateSenderReceiverList(response.Content.PaymentModel.SendRecLst);
        }
        
        /// <summary>
        /// Validate reads FromAccount.Number, so this must run before Validate.
        /// </summary>
        public void FromAccountSelected(Account fromAccount)
        {
            FromAccount = fromAccount;
        }

        /// <summary>
        /// Filled only by SetNewRecipient and read only by Validate. They are not part of
        /// Recipient, so its review text never shows them.
        /// </summary>
        private string _bankCode;
        private string _branchCode;
        private string _bankSwiftCode;
        private string _bankAddress1;
        private string _bankName;
        private string _bankCountry;
        private string _country;
        private string _address1;
        private string _address2;

        public void SetNewRecipient(bool saveRecipient, string recipientName, string bankCode, string branchCode, string accountNumber, string bankSwiftCode = null,
            string bankAddress1 = null, string bankName = null, string bankCountry = null, string country = null, string address1 = null, string address2 = null, InstantPaymentDetails details = null)
        {
            // Replaces any earlier recipient. Identifier stays null because the recipient has no
            // saved id yet, and the bank name is kept both here and in _bankName.
            Recipient = new SelectedRecipientDetails
            {
                AccountNumber = accountNumber,
                Name = recipientName,
                BankName = bankName
            };

            SaveRecipient = saveRecipient;
            InstantPaymentDetails = details;

            _bankCode = bankCode;
            _branchCode = branchCode;
            _bankSwiftCode = bankSwiftCode;
            _bankAddress1 = bankAddress1;
            _bankName = bankName;
            _bankCountry = bankCountry;
            _country = country;
            _address1 = address1;
            _address2 = address2;
        }

        /// <summary>
        /// Needs FromAccount, Recipient and a non-null amount, which are all dereferenced below.
        /// Charge, PaymentReason and SenderReceiverInformation are optional: when unset, their
        /// ?.Key sends null. MakeInstantPay is "Y" only when InstantPaySelected is true, and null
        /// otherwise. The account type is always the issuer category.
        /// </summary>
        public override async Task Validate(Money amount, string reference)
        {
            var request = new TransferOnceOffValidateRequest
            {
                BnkCde = _bankCode,
                BrnCde = _branchCode,
                FrActNo = FromAccount.Number,
                ToAcctNo = Recipient.AccountNumber,
                Curr = amount.Code.ToString(),
                TxnAmt = GatewayDataConversionsFromModel.FromMoney(amount),
                SaveBen = SaveRecipient,
                PayNm = Recipient.Name,
                TxnNote = reference,
                Dtlchrg = Charge?.Key,
                PayRson = PaymentReason?.Key,
                Rem1 = Remittance1,
                Rem2 = Remittance2,
                Rem3 = Remittance3,
                SenRecInf = SenderReceiverInformation?.Key,
                SenRecInf1 = SenderReceiverInformation1,
                SenRecInf2 = SenderReceiverInformation2,
                BnkSwCd = _bankSwiftCode,
                BnkNm = _bankName,
                BnkAd1 = _bankAddress1,
                BnkCnt = _bankCountry,
                Cnt = _country,
                Add1 = _address1,
                Add2 = _address2,
                MakeInstantPay = InstantPaySelected ? "Y" : null,
                AcctTyp = GatewayDataConversionsFromModel.FromAccountNumberCategory(AccountNumberCategory.Issuer)
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferOnceOff>().Validate(request);
            // The reference number is read from the content viewed as OneTimePasswordResponse.
            // Charge message, equivalent amount and rate come from its PaymentModel.
            PopulateFromResponse(amount, reference, ((OneTimePasswordResponse)response.Content).TxnRefNo, response.Content.ChrgMsg, response.Content.PaymentModel.EqAmt, response.Content.PaymentModel.FxRt);
        }

        /// <summary>
        /// Sends only ValidateTransactionReferenceNumber, so that property must already hold the
        /// reference from a validation.
        /// </summary>
        public override async Task Execute()
        {
            var request = new TransferOnceOffExecuteRequest
            {
                TxnRefNo = ValidateTransactionReferenceNumber,
            };

            var response = await StateGatewayClient.DependencyContainer.Resolve<ITransferOnceOff>().Execute(request);

            // Kept apart from the validation reference, so both stay available after execution.
            ExecuteTransactionReferenceNumber = ((OneTimePasswordResponse)response.Content).TxnRefNo;
            TransactionMessage = response.Content.TxnMsg;
        }
    }
}
