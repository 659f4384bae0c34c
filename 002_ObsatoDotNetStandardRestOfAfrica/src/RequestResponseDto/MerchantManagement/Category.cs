/*
 * Three strings describing one entry of MerchantInitializeResponse.MerchantCategoryCodes.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class Category
    {
        public string Description { get; set; }
        public string ShortDescription { get; set; }
        public string CategoryCode { get; set; }
    }
}
