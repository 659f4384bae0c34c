/*
 * Pairs TypKey and TypLabl strings, the same shape as MenuItem.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class BillerCategory
    {
        public string TypKey { get; set; }
        public string TypLabl { get; set; }
    }
}
