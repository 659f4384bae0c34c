namespace LorvoVio.ViewModel.ViewModels.QRPayment.TransactionReceipt
{
    /// <summary>
    /// A QR payment as its receipt shows it, in display texts.
    /// </summary>
    public class ParameterTransactionReceipt
    {
        public string MerchantName { get; set; }
        public string TransactionAmount { get; set; }
        public string AccountNumber { get; set; }
        public string PayerName { get; set; }
        public string TransactionAccount { get; set; }
        public string TransactionIdentifier { get; set; }
        public string TransactionDateTime { get; set; }
    }
}
