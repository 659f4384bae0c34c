/*
 * A PayRsonKey/PayRsonVal pair that owns an array of PayReasonDetails entries.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class PayReason
    {
        public string PayRsonKey { get; set; }

        public string PayRsonVal { get; set; }

        public PayReasonDetails[] PayDtlsLst { get; set; }
    }
}
