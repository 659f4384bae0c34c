/*
 * Pairs a TypLabl string with a TypKey string, the same shape as BillerCategory.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu
{
    public class MenuItem
    {
        public string TypLabl { get; set; }
        public string TypKey { get; set; }
    }
}
