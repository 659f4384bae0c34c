/*
 * One PayDtlsKey/PayDtlsVal string pair, listed inside PayReason.PayDtlsLst.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class PayReasonDetails
    {
        public string PayDtlsKey { get; set; }

        public string PayDtlsVal { get; set; }
    }
}
