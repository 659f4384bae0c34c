/*
 * Groups mobile data packages under the bundle they belong to.
 */
using System.Collections.Generic;

namespace LorvoVio.Model.BillerPresentment
{
    public class DataBundle
    {
        /// <summary>
        /// MobileDataBundle keys match by reference, so two bundles with the same BundleID form
        /// separate entries.
        /// </summary>
        public Dictionary<MobileDataBundle, List<MobileDataPackage>> Items { get; private set; }

        public DataBundle() => Items = new Dictionary<MobileDataBundle, List<MobileDataPackage>>();
    }

    public class MobileDataBundle
    {
        public string BundleName { get; set; }

        public string BundleID { get; set; }
    }
}
