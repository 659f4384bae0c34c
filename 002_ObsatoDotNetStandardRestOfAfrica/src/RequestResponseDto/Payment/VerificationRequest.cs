/*
 * Six strings, all unchecked here; CardPaymentOnceOffJalmelioCardValidateRequest inherits every
 * one, so changes here reach it too.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class VerificationRequest
    {
        public string Amt { get; set; }       
        public string FrActNo { get; set; }
        public string PmtRem { get; set; }       
        public string BunId { get; set; }
        public string Bundle { get; set; }
        public string RefNo { get; set; }
    }
}
