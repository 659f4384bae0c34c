/*
 * A string Key paired with a string Val, with no uniqueness enforced.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class KeyValueDto
    {
        public string Key { get; set; }

        public string Val { get; set; }
    }
}
