namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form
{
    public enum PesalinkTransactionType
    {
        /// <summary>
        /// NotSet is the first member, so a defaulted transfer has no phone or account target
        /// chosen.
        /// </summary>
        NotSet, Phone, Account
    }
}
