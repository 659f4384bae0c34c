/*
 * Holds three MenuItem lists and one ExploreItem list; each is null until assigned, so callers
 * must check for null before iterating.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu
{
    public class MenuResponse
    {
        public List<MenuItem> PostLoginLeftLst { get; set; }
        public List<MenuItem> PreLoginLst { get; set; }
        public List<MenuItem> PostLoginBottomLst { get; set; }
        public List<ExploreItem> HtmlFeedsLst { get; set; }
    }
}
