/*
 * Names a bank by BnkNam and BnkCde; InstantPaySupported is a real bool and defaults to false.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class InstantPaymentsBankItem
    {
        public string BnkNam { get; set; }

        public string BnkCde { get; set; }

        public bool InstantPaySupported { get; set; }
    }
}
