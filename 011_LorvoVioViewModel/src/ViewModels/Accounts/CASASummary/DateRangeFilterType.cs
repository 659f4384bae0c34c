namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    public enum DateRangeFilterType
    {        
        /// <summary>
        /// Only Custom takes user-chosen dates; the other members name a fixed span.
        /// </summary>
        ThirtyDays,
        SixtyDays,
        NinetyDays,
        Custom,

        /// <summary>
        /// Another name of Custom: the dates the customer chose.
        /// </summary>
        DateRange = Custom
    }
}
