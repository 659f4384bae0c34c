/*
 * One entry in AliasResponse.AliasList; PanDefault is a string, not a bool, so its values are free
 * text.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class ListItemAlias
    {
        public string Guid { get; set; }

        public string Alias { get; set; }

        public string AliasType { get; set; }

        public string Pan { get; set; }

        public string PanDefault { get; set; }
    }
}
