namespace LorvoVio.Core
{
    /// <summary>
    /// How much of a bill has been paid, as the invoice header shows it.
    /// </summary>
    public enum InvoiceStatus
    {
        Unpaid,
        Partial,
        Paid,

        /// <summary>
        /// A header with no status, for a bill the biller gives no invoice for.
        /// </summary>
        None
    }
}
