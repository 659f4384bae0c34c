/*
 * Gathers everything entered for a payment to a new, once-off recipient and flattens it into the
 * gateway's once-off validate request. ToRequest maps each property to its request field and
 * formats the amount and any negotiated rate. It adds the intermediary bank's fields only when an
 * intermediary bank is given.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.InternationalTransfer
{
    public class NewRecipientValidate
    {
        public RecipientNewBank Bank { get; set; }

        public string ClearingNetwork { get; set; }

        public string ClearingCode { get; set; }

        public string UrgentTransferBankCode { get; set; }

        public string UrgentTransferBranchCode { get; set; }

        public RecipientNewBank IntermediaryBank { get; set; }

        public string Charges { get; set; }

        public Money Amount { get; set; }

        public string PaymentReasonKey { get; set; }

        public string PaymentDetails { get; set; }

        public string Remittance1 { get; set; }

        public string FromAccountNumber { get; set; }

        public string Name { get; set; }

        public string AccountNumber { get; set; }

        public AccountNumberCategory AccountType { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string Country { get; set; }

        public bool MustSaveRecipient { get; set; }

        public string Nickname { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// A rate negotiated with the bank, in the form the saved-recipient Validate sends it, and
        /// the deal's reference; both null for the bank's rate.
        /// </summary>
        public double? FxRate { get; set; }

        public string FxReference { get; set; }

        /// <summary>
        /// Bank and Amount must be set, since their members are read unconditionally and a null in
        /// either throws NullReferenceException. String properties that are null are copied as
        /// null, and the account type goes through FromAccountNumberCategory.
        /// </summary>
        public TransferOnceOffValidateRequest ToRequest()
        {
            // The main bank sends its branch name, not its branch code, and Bank.Code is not sent.
            // FxRate is formatted with the invariant culture, so 18.25 becomes "18.25" even where
            // the device writes a decimal comma; a null rate leaves FxRt null.
            var request =
                new TransferOnceOffValidateRequest
                {
                    BnkNm = Bank.Name,
                    BrnNm = Bank.BranchName,
                    BnkCnt = Bank.Country,
                    BnkSwCd = Bank.SWIFT,
                    BnkAd1 = Bank.Address1,
                    BnkAd2 = Bank.Address2,
                    BnkClNt = ClearingNetwork,
                    BnkClCd = ClearingCode,
                    BnkCde = UrgentTransferBankCode,
                    BrnCde = UrgentTransferBranchCode,
                    PayNm = Name,
                    ToAcctNo = AccountNumber,
                    AcctTyp = AccountType.FromAccountNumberCategory(),
                    Add1 = Address1,
                    Add2 = Address2,
                    Add3 = City,
                    Cnt = Country,
                    SaveBen = MustSaveRecipient,
                    NickName = Nickname,
                    Dtlchrg = Charges,
                    PayRson = PaymentReasonKey,
                    PayDtls = PaymentDetails,
                    Rem1 = Remittance1,
                    FrActNo = FromAccountNumber,
                    TxnAmt = Amount.FromMoney(),
                    Curr = Amount.Code.ToString(),
                    TxnNote = Reference,
                    FxRt = FxRate?.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    FxRef = FxReference,
                };
            // Without an intermediary bank the intermediary fields are left unassigned. With one,
            // its branch code rather than its name is sent and its clearing network goes as an
            // empty string. Its clearing code is the recipient bank's ClearingCode, since
            // RecipientNewBank has no clearing fields of its own.
            if (IntermediaryBank != null)
            {
                request.IntBnkNm = IntermediaryBank.Name;
                request.IntBrnCde = IntermediaryBank.BranchCode;
                request.IntBnkCnt = IntermediaryBank.Country;
                request.IntBnkSwCd = IntermediaryBank.SWIFT;
                request.IntBnkAd1 = IntermediaryBank.Address1;
                request.IntBnkAd2 = IntermediaryBank.Address2;
                request.IntBnkClNt = string.Empty;
                request.IntBnkClCd = ClearingCode;
            }
            return request;
        }
    }
}
