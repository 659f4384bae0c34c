/*
 * Five strings per entry; MobileStatus and NotificationFlag stay text, so no enum or bool parsing
 * happens here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class NotificationDetail
    {
        public string MobileNumber { get; set; }

        public string Name { get; set; }

        public string MobileStatus { get; set; }

        public string NotificationFlag { get; set; }

        public string AccountNumber { get; set; }
    }
}
