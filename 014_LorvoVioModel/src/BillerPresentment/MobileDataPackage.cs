/*
 * Describes one purchasable data package: its name, identifier and price as Money.
 */
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.Model.BillerPresentment
{
    public class MobileDataPackage
    {
        public string PackageName { get; set; }


        public string PackageID { get; set; }


        public Money Amt { get; set; }
    }
}
