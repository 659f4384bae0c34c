/*
 * Returns currency, charge and PayReason arrays, a GatewayMoney TxnLmt, two bools defaulting to
 * false, and LocalCurr; each PayReason nests its own PayReasonDetails.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class SelectRecipientAndFromAccountResponse
    {
        public CurrencyCodeValue[] CurrLst { get; set; }

        public ChargeDescription[] ChrgesDesc { get; set; }

        public PayReason[] PayRsonDtls { get; set; }

        public GatewayMoney TxnLmt { get; set; }

        public bool EnableNegoRate { get; set; }

        public bool Fcy1fcy2 { get; set; }

        public string LocalCurr { get; set; }
    }
}
