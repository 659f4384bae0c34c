/*
 * Adds TransactionIdentifier, ActionCode, TransactionStatus, ErrorCode, ErrorDesc and ErrorSource
 * to the inherited TxnRefNo and OTP text fields.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class PaymentResponse : OneTimePasswordResponse
    {
        public string TransactionIdentifier { get; set; }

        public string ActionCode { get; set; }

        public string TransactionStatus { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorDesc { get; set; }

        public string ErrorSource { get; set; }
    }
}
