using LorvoVio.Model.Pesalink;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink
{
    /// <summary>
    /// Carries one PesaLink transfer through the form, review and success screens: the model
    /// with what each step left on it, and the form that runs the transfer.
    /// </summary>
    public class ParameterPesalinkTransaction
    {
        internal PesalinkTransaction Model { get; }

        internal ITransactionsPesalink Transaction { get; }

        /// <summary>
        /// The mobile number or account number the money goes to.
        /// </summary>
        internal string Identifier { get; set; }

        public ParameterPesalinkTransaction(PesalinkTransaction model, ITransactionsPesalink transaction)
        {
            Model = model;
            Transaction = transaction;
        }
    }
}
