/*
 * Pairs an ID string with a Name string, neither validated.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class IdentifierValue
    {
        public string ID { get; set; }

        public string Name { get; set; }
    }
}
