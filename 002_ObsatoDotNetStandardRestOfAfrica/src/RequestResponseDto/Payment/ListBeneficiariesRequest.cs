/*
 * FltPay is a bool?, so null means unset and is distinct from false; PayGrp and PayTypCde are
 * strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ListBeneficiariesRequest
    {
        public bool? FltPay { get; set; }
        public string PayGrp { get; set; }
        public string PayTypCde { get; set; }
    }
}
