using LorvoVio.Presentation.Biller.DataBundle;

namespace LorvoVio.Presentation.Biller
{
    /// <summary>
    /// The amount part of a bill payment: a typed amount, or for a data bundle biller the bundle
    /// and package choice. Either source may be null, and its view then stays hidden.
    /// </summary>
    public class BillerAmountDataBundleViewModel
    {
        public BillerAmountViewModel AmountSource { get; set; }

        public BillerDataBundleViewModel DataBundleSource { get; set; }
    }
}
