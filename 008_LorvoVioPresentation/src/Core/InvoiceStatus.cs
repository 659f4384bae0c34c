namespace LorvoVio.Core
{
    /// <summary>
    /// How much of a bill has been paid, as the invoice header shows it.
    /// </summary>
    public enum InvoiceStatus
    {
        Unpaid,
        Partial,
        Paid
    }
}
