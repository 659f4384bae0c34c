/*
 * Holds merchant and transaction data for a QR payment. Most members are typed object, so they
 * take whatever value is assigned and callers must cast or convert before use. Only Amt,
 * CurrencyCode, TerminalID, ReferenceNumber, SecondaryId and the two TagLabel strings, the two
 * Prompted bools, and AdditionalData have concrete types.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class QrMerchantDetails
    {
        public object PaymentPurpose { get; set; }

        /// <summary>
        /// Amt is a string while RespAmt is object, so the two amount fields can hold different
        /// types.
        /// </summary>
        public string Amt { get; set; }

        public object Narration { get; set; }

        public object BeneCnt { get; set; }

        public object BeneBankNm { get; set; }

        public object BeneTerminalId { get; set; }

        public object DebitCnt { get; set; }

        public object DebitBankNm { get; set; }

        public object DebitNm { get; set; }

        public object DebitAccNo { get; set; }

        public object EnqCustomerNumber { get; set; }

        public object EnqMasterCIF { get; set; }

        public object EnqReferenceNumber { get; set; }

        public object EnqApprovalCode { get; set; }

        public object EnqActionCode { get; set; }

        public object MerchantID { get; set; }

        public object QrvalidityDateTime { get; set; }

        public object MerchantAccountInfo { get; set; }

        public string CurrencyCode { get; set; }

        public object CountryCode { get; set; }

        public object MerchantName { get; set; }

        public object Qrversion { get; set; }

        public object RespAmt { get; set; }

        public object MerchantCity { get; set; }

        public string TerminalID { get; set; }

        public object Qrcode { get; set; }

        public object DestBankCode { get; set; }

        public object MerchantAcctNo { get; set; }

        public object BranchCode { get; set; }

        public object AcctDesc { get; set; }

        public object FastCashOptions { get; set; }

        public object Address { get; set; }

        public object AtmId { get; set; }

        public object ConvenienceFeeIndicator { get; set; }

        public object ConvenienceFeeValue { get; set; }

        /// <summary>
        /// Several of these names, such as BillNumber, StoreLabel, ReferenceLabel, TerminalLabel
        /// and PurposeOfTransaction, also appear as strings in AdditionalData, but here they are
        /// object, and nothing keeps the two copies in agreement.
        /// </summary>
        public object BillNumber { get; set; }

        public object StoreLabel { get; set; }

        public object ReferenceLabel { get; set; }

        public object ConsumerLabel { get; set; }

        public object TerminalLabel { get; set; }

        public object PurposeOfTransaction { get; set; }

        public object ConsumerDataRequest { get; set; }

        /// <summary>
        /// ReferenceNumber and SecondaryId are strings that go with the RefNumber and Secondaryid
        /// Prompted flags and the TagLabel texts below.
        /// </summary>
        public string ReferenceNumber { get; set; }

        public string SecondaryId { get; set; }

        /// <summary>
        /// Both Prompted flags default to false when unset; SecondaryidPrompted uses a lower-case
        /// i, and code referring to it must use that spelling.
        /// </summary>
        public bool RefNumberPrompted { get; set; }

        public bool SecondaryidPrompted { get; set; }

        public string RefNumberTagLabel { get; set; }

        public string SecondaryIdTagLabel { get; set; }

        /// <summary>
        /// The only nested typed object in this class; it stays null unless assigned.
        /// </summary>
        public AdditionalData AdditionalData { get; set; }
    }
}
