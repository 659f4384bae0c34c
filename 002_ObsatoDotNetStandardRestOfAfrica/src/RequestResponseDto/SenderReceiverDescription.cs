/*
 * Has the same Key/Val string shape as KeyValueDto but is a separate type.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class SenderReceiverDescription
    {
        public string Key { get; set; }

        public string Val { get; set; }
    }
}
