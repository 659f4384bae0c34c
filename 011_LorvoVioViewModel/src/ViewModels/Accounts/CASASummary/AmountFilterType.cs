namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    public enum AmountFilterType
    {        
        /// <summary>
        /// Minimum and Maximum filter on a single bound, while Range uses both bounds.
        /// </summary>
        Minimum ,
        Maximum,
        Range,

        /// <summary>
        /// Other names of the same filters: from an amount, up to an amount, and between two.
        /// </summary>
        AmountFrom = Minimum,
        AmountTo = Maximum,
        AmountFromTo = Range
    }
}
