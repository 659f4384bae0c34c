namespace LorvoVio.Model.Transfer
{
    /// <summary>
    /// The limit and charges of an instant payment, as the gateway words them for display.
    /// </summary>
    public class InstantPaymentDetails
    {
        public string InstantPaymentTransactionLimit { get; }

        public string InstantPaymentCharges { get; }

        public InstantPaymentDetails(string instantPaymentTransactionLimit, string instantPaymentCharges)
        {
            InstantPaymentTransactionLimit = instantPaymentTransactionLimit;
            InstantPaymentCharges = instantPaymentCharges;
        }
    }
}
