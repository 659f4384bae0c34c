using System.Threading.Tasks;
using LorvoVio.Model.TransactionAuthorisation;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Messages
{
    /// <summary>
    /// Asks the gateway for the payments pending authorisation. A new list holder each time, as
    /// one keeps its last list when the gateway returns none.
    /// </summary>
    public class OperationGetMessages : OperationBaseAsynchronous
    {
        private readonly MessagesViewModel _viewModel;

        public OperationGetMessages(MessagesViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var transactionAuthorisations = new TransactionAuthorisations();
            await transactionAuthorisations.GetTransactionAuthorisationList(TransactionAuthorisationStatus.Pending);
            _viewModel.Show(transactionAuthorisations.Transactions);
        }
    }
}
