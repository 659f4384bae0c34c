/*
 * Carries TxnRefNo and ShowPopUp; ShowPopUp is held as a string, not a bool.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ExecuteRequest
    {
        public string TxnRefNo { get; set; }

        public string ShowPopUp { get; set; }
    }
}
