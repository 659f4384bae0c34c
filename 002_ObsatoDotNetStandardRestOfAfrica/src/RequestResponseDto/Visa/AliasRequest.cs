/*
 * Carries RoutingIndicator, Alias, Pan, CardType, AliasType and Guid, all strings; Guid is text,
 * not System.Guid.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class AliasRequest
    {
        public string RoutingIndicator { get; set; }

        public string Alias { get; set; }

        public string Pan { get; set; }

        public string CardType { get; set; }

        public string AliasType { get; set; }

        public string Guid { get; set; }
    }
}
