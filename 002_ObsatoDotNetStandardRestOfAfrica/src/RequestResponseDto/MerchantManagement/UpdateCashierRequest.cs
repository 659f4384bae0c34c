/*
 * Six strings; UpdateType and OriginalUpdateType are distinct fields, and DeactivateQRFlag is a
 * string rather than a bool, so its accepted values are not fixed here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class UpdateCashierRequest
    {
        public string UpdateType { get; set; }

        public string MerchantUserId { get; set; }

        public string DeactivateQRFlag { get; set; }

        public string AccountNo { get; set; }

        public string OriginalUpdateType { get; set; }

        public string MerchantName { get; set; }
    }
}
