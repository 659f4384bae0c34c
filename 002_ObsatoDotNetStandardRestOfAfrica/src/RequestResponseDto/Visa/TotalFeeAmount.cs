/*
 * Currency and Amount, both strings, like GatewayMoney but under different names.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class TotalFeeAmount
    {
        public string Currency { get; set; }

        public string Amount { get; set; }
    }
}
