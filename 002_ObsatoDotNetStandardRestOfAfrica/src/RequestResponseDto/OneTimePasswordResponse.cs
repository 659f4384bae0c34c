/*
 * Base class carrying TxnRefNo and OTP prefix, header and footer text; ExecuteResponse,
 * PaymentExecuteResponse, AliasResponse and PaymentResponse inherit from it.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class OneTimePasswordResponse
    {
        public string TxnRefNo { get; set; }

        public string OtpPfx { get; set; }

        public string OtpHdrLn1 { get; set; }

        public string OtpHdrLn2 { get; set; }

        public string OtpFtr { get; set; }
    }
}
