namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    public enum AmountFilterType
    {        
        /// <summary>
        /// Minimum and Maximum filter on a single bound, while Range uses both bounds.
        /// </summary>
        Minimum ,
        Maximum,
        Range
    }
}
