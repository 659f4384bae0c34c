/*
 * Carries Curr, TxnAmt, ChDesc, PayRson, PayDtls, a single Rem1 line, TxnNot, FxRt and FxRef, all
 * as strings, so amounts and rates go unparsed.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ValidateRequest
    {
        public string Curr { get; set; }

        public string TxnAmt { get; set; }

        public string ChDesc { get; set; }

        public string PayRson { get; set; }

        public string PayDtls { get; set; }

        public string Rem1 { get; set; }

        public string TxnNot { get; set; }

        public string FxRt { get; set; }

        public string FxRef { get; set; }
    }
}
