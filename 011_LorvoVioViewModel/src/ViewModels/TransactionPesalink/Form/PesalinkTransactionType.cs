namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form
{
    public enum PesalinkTransactionType
    {
        /// <summary>
        /// NotSet is the first member, so a defaulted transfer has no phone or account target
        /// chosen.
        /// </summary>
        NotSet, Phone, Account,

        /// <summary>
        /// The names the form's views use; each is the same value as Phone or Account, which the
        /// model's type mirrors.
        /// </summary>
        CellphoneNumber = Phone,
        AccountNumber = Account
    }
}
