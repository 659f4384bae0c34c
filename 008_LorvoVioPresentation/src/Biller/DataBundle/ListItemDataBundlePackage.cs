using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.Presentation.Biller.DataBundle
{
    /// <summary>
    /// One package of a data bundle and its price. The package itself is kept in MobileDataPackage.
    /// </summary>
    public class ListItemDataBundlePackage
    {
        public object MobileDataPackage { get; }

        public string Name { get; }

        public Money Amount { get; }

        public ListItemDataBundlePackage(object mobileDataPackage, string name, Money amount)
        {
            MobileDataPackage = mobileDataPackage;
            Name = name;
            Amount = amount;
        }

        /// <summary>
        /// The name and the price, e.g. "1GB - KES 100.00", as a selection field shows it.
        /// </summary>
        public override string ToString() =>
            Amount == null ? Name : $"{Name} - {Amount.Code} {CultureAwareFormatter.FormatCurrencyWithoutSymbol(Amount)}";
    }
}
