/*
 * Five string values for one request; TxnAmt and TxnDt are strings, so no numeric parsing, date
 * parsing or range check happens here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer
{
    public class InterAccountValidateRequest
    {        
        public string FrActNo { get; set; }        
        public string ToActNo { get; set; }        
        public string TxnAmt { get; set; }       
        public string TxnDt { get; set; }        
        public string TxnNot { get; set; }        
    }
}
