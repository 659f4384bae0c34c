using LorvoVio.ViewModel.ViewModels.QRPayment.TransactionReceipt;

namespace LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Success
{
    /// <summary>
    /// A QR payment made: its reference, and the receipt of a customer's payment (null for a
    /// payment the merchant received).
    /// </summary>
    public class ParameterQRPaymentSuccess
    {
        public ParameterQRPaymentSuccess(string reference, ParameterTransactionReceipt receipt)
        {
            Reference = reference;
            Receipt = receipt;
        }

        public string Reference { get; }

        public ParameterTransactionReceipt Receipt { get; }
    }
}
