/*
 * Extends the OTP base in this namespace with ResId, TxnCode, TxnMsg, two UpdateDefault result
 * strings, Desc, AtmId and CustomerSupport, so TxnRefNo and the OTP text fields come along with
 * them.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class PaymentExecuteResponse : OneTimePasswordResponse
    {
        public string ResId { get; set; }

        public string TxnCode { get; set; }

        public string TxnMsg { get; set; }

        public string UpdateDefaultResponseCode { get; set; }

        public string UpdateDefaultResMsg { get; set; }

        public string Desc { get; set; }

        public string AtmId { get; set; }

        public string CustomerSupport { get; set; }
    }
}
