/*
 * Pairs an ImgUrl string with an HtmlFeed string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu
{
    public class ExploreItem
    {
        public string ImgUrl { get; set; }
        public string HtmlFeed { get; set; }
    }
}
