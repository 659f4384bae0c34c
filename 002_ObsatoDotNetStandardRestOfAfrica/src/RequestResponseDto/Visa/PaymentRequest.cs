/*
 * Holds TxnAmt, CardNo, DebitCard, ExpiryDate, BenName, RecipientMobileNumber, TerminalId,
 * currency, CrossBorder and mode fields as strings. IsQrScanned is the only bool and defaults to
 * false. ReferenceNumber and SecondaryId share their names with QrMerchantDetails fields.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class PaymentRequest
    {
        public string TxnAmt { get; set; }

        public string CardNo { get; set; }

        public bool IsQrScanned { get; set; }

        public string BusinessApplicationId { get; set; }

        public string SenderCurencyCode { get; set; }

        public string CrossBorder { get; set; }

        public string DebitCard { get; set; }

        public string ExpiryDate { get; set; }

        public string BenName { get; set; }

        public string ModeOfInitiation { get; set; }

        public string RecipientMobileNumber { get; set; }

        public string TerminalId { get; set; }

        public string ReferenceNumber { get; set; }

        public string SecondaryId { get; set; }
    }
}
