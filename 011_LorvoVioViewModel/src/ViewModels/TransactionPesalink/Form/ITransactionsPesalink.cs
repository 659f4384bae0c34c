/*
 * Pesalink form contract: Execute returns a Task, and InitializeInputFields is synchronous.
 */
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form
{
    public interface ITransactionsPesalink
    {
        Task Execute();
        void InitializeInputFields();
    }
}
