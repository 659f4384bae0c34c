/*
 * Eight string labels plus AdditionalConsumerData typed as object, so any value can be stored and
 * readers must cast it; QrMerchantDetails.AdditionalData holds one of these.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class AdditionalData
    {
        public string BillNumber { get; set; }

        public string MobileNumber { get; set; }

        public string StoreLabel { get; set; }

        public string LoyaltyNumber { get; set; }

        public string ReferenceLabel { get; set; }

        public string CustomerLabel { get; set; }

        public string TerminalLabel { get; set; }

        public string PurposeOfTransaction { get; set; }

        public object AdditionalConsumerData { get; set; }
    }
}
