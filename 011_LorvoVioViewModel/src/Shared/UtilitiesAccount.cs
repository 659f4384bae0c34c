namespace LorvoVio.ViewModel.Shared
{
    /// <summary>
    /// Limits that apply to what the customer sends with an account request.
    /// </summary>
    public static class UtilitiesAccount
    {
        /// <summary>
        /// The largest document, in bytes, that an upload accepts.
        /// </summary>
        public const int TwoMegaByte = 2 * 1024 * 1024;
    }
}
