/*
 * Names one bundle and lists its BundlePackageItem entries in Packag, which stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class BundlePackage
    {
        public string BundleName { get; set; }
        public string BundleID { get; set; }
        public List<BundlePackageItem> Packag { get; set; }
    }
}
