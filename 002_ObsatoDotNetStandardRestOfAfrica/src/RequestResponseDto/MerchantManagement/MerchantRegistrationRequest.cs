/*
 * Eleven settable strings sent together for one request; IsCashierProfileRegistered and ActionFlag
 * are strings rather than bools, and nothing here checks any of the values.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class MerchantRegistrationRequest
    {
        public string UserNm { get; set; }

        public string Pass { get; set; }

        public string AccNo { get; set; }

        public string IsCashierProfileRegistered { get; set; }

        public string CustomerNumber { get; set; }

        public string CustomerEntityName { get; set; }

        public string MerchantCity { get; set; }

        public string MerchantCategoryCode { get; set; }

        public string MobilePhone { get; set; }

        public string MerchantMobilePhone { get; set; }

        public string ActionFlag { get; set; }
    }
}
