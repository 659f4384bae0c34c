/*
 * Carries one TxnTyp string, null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InternationalTransfer
{
    public class InitializeNewRecipientRequest
    {
        public string TxnTyp { get; set; }
    }
}
