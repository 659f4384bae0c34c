/*
 * Shows a QR payment receipt from the texts handed to Prepare and can share it as a text file.
 * Every display property reads the stored receipt, so Prepare must run before the view binds.
 * Sharing writes the receipt to the cache directory and passes the file path to the platform share
 * sheet.
 */
using System.IO;
using System.Linq;
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using MvvmCross.ViewModels;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.ViewModels.QRPayment.TransactionReceipt
{
    /// <summary>
    /// The receipt of a QR payment: who was paid, how much, from whose account, its reference and
    /// time; it can be shared as a text file.
    /// </summary>
    public class TransactionReceiptViewModel : MvxViewModel<ParameterTransactionReceipt>
    {
        /// <summary>
        /// Null until Prepare runs; the display properties read through it.
        /// </summary>
        private ParameterTransactionReceipt _receipt;

        public TransactionReceiptViewModel()
        {
            // The file is written anew on each tap, so every share carries the current texts.
            ShareReceiptCommand = new CommandNavigate(() => Share.RequestAsync(new ShareFileRequest { Title = Resources.ReceiptTitle, File = new ShareFile(WriteReceipt()) }));
        }

        /// <summary>
        /// The merchant's initials, e.g. "KF" for Kamau Fresh Grocers.
        /// </summary>
        public string MerchantNamePrefix => new string((MerchantName ?? "").Split(' ').Where(word => word.Length > 0).Take(2).Select(word => char.ToUpperInvariant(word[0])).ToArray());
        public string MerchantName => _receipt.MerchantName;
        public string TransactionAmount => _receipt.TransactionAmount;
        public string AccountNumber => _receipt.AccountNumber;
        public string PayerName => _receipt.PayerName;
        public string TransactionAccount => _receipt.TransactionAccount;
        public string TransactionIdentifier => _receipt.TransactionIdentifier;
        /// <summary>
        /// A fixed resource text, not part of the passed receipt.
        /// </summary>
        public string TransactionType => Resources.QRPaymentTransactionType;
        public string TransactionDateTime => _receipt.TransactionDateTime;
        public ICommand ShareReceiptCommand { get; }

        public override void Prepare(ParameterTransactionReceipt parameter)
        {
            _receipt = parameter;
        }

        private string WriteReceipt()
        {
            // One file per transaction reference, e.g. "Receipt_ABC123.txt"; sharing the same
            // receipt again overwrites it.
            var path = Path.Combine(FileSystem.CacheDirectory, "Receipt_" + TransactionIdentifier + ".txt");
            // The eight values fill Resources.ReceiptText as arguments {0} to {7} in this order,
            // so the resource's placeholders must follow it.
            File.WriteAllText(path, string.Format(Resources.ReceiptText, MerchantName, TransactionAmount, AccountNumber, PayerName, TransactionAccount, TransactionIdentifier, TransactionType, TransactionDateTime));
            return path;
        }
    }
}
