namespace LorvoVio.ViewModel.Shared.ContentView.BranchLookup
{
    /// <summary>
    /// Which choices a recipient's branch is found through.
    /// </summary>
    public enum BranchLookupMode
    {
        /// <summary>
        /// The bank is identified by its SWIFT code.
        /// </summary>
        SwiftCode,

        /// <summary>
        /// A branch of this bank.
        /// </summary>
        Branch,

        /// <summary>
        /// A bank, then one of its branches.
        /// </summary>
        BankAndBranch,

        /// <summary>
        /// A city, then a bank in it, then one of the bank's branches there.
        /// </summary>
        CityBankAndBranch
    }
}
