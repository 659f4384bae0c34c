/*
 * Pairs a PayId with a FrActNo, both plain strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class SelectRecipientAndFromAccountRequest
    {
        public string PayId { get; set; }

        public string FrActNo { get; set; }
    }
}
