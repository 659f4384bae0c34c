/*
 * Holds a single BenNm string; InitializeResponse.PayLst is an array of these.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class BeneficiaryList
    {
        public string BenNm { get; set; }
    }
}
