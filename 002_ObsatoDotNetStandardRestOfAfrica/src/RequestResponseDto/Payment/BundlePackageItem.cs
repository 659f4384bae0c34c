/*
 * One item with PackageName and PackageID, and an Amt held as GatewayMoney rather than a string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class BundlePackageItem
    {
        public string PackageName { get; set; }
        public string PackageID { get; set; }
        public GatewayMoney Amt { get; set; }
    }
}
