/*
 * Pairs BilTyp and PayTyp strings, unchecked here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ListBillersRequest
    {
        public string BilTyp { get; set; }
        public string PayTyp { get; set; }
    }
}
