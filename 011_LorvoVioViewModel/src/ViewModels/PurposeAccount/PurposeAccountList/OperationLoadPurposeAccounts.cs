using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList
{
    /// <summary>
    /// Asks the bank for the customer's goals and their total, then lists them.
    /// </summary>
    public class OperationLoadPurposeAccounts : OperationBaseAsynchronous
    {
        private readonly PurposeAccountListViewModel _viewModel;

        public OperationLoadPurposeAccounts(PurposeAccountListViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.PurposeAccountSummary.GetDetail();
            _viewModel.ShowPurposeAccounts();
        }
    }
}
