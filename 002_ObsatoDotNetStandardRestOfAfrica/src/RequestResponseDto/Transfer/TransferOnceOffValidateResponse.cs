/*
 * Extends OneTimePasswordResponse with the same PaymentModel and FtJsonMod pair as
 * TransferOnceOffInitializeResponse, plus PayeeNkNm and ChrgMsg strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferOnceOffValidateResponse : OneTimePasswordResponse
    {        
        public PaymentModel PaymentModel { get; set; }        
        public FundTransfer FtJsonMod { get; set; }        
        public string PayeeNkNm { get; set; }
        public string ChrgMsg { get; set; }
    }
}
