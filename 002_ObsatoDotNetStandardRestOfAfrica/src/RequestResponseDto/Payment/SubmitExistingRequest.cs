/*
 * Amt and FrmActNo strings; FrmActNo is spelled differently from the FrActNo in sibling requests.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class SubmitExistingRequest
    {
        public string Amt { get; set; }
        public string FrmActNo { get; set; }
    }
}
