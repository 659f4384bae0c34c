using System.Collections.Generic;

namespace LorvoVio.Presentation.Biller.DataBundle
{
    /// <summary>
    /// A data bundle as the bundle selector offers it, with the packages it holds. The bundle
    /// itself is kept in MobileDataBundleItem.
    /// </summary>
    public class ListItemDataBundle
    {
        public object MobileDataBundleItem { get; }

        public string Name { get; }

        public List<ListItemDataBundlePackage> ListItemDataBundlePackages { get; }

        public ListItemDataBundle(object mobileDataBundleItem, string name, List<ListItemDataBundlePackage> listItemDataBundlePackages)
        {
            MobileDataBundleItem = mobileDataBundleItem;
            Name = name;
            ListItemDataBundlePackages = listItemDataBundlePackages ?? new List<ListItemDataBundlePackage>();
        }

        /// <summary>
        /// The name, which a selection field shows as its value.
        /// </summary>
        public override string ToString() => Name;
    }
}
