/*
 * Requests a rate between SourceCurrencyCode and TargetCurrencyCode for a DestinationAmount, along
 * with FromAcct, DebitCard, IssuerName and BusinessApplicationId, all as strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class FxRateRequest
    {
        public string FromAcct { get; set; }

        public string SourceCurrencyCode { get; set; }

        public string TargetCurrencyCode { get; set; }

        public string DestinationAmount { get; set; }

        public string DebitCard { get; set; }

        public string IssuerName { get; set; }

        public string BusinessApplicationId { get; set; }
    }
}
