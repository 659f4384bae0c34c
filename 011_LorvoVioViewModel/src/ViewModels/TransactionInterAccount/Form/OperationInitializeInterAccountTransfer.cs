/*
 * Loads the InterAccountTransfer model held by the form's Parameter, run from
 * FormViewModel.Initialize before the account picker commands are built.
 */
using LorvoVio.Presentation.Executables;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Form
{
    /// <summary>
    /// 
    /// </summary>
    public class OperationInitializeInterAccountTransfer : OperationBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        public OperationInitializeInterAccountTransfer(FormViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync()
        {
            await _viewModel.Parameter.InterAccountTransfer.Initialize();
        }
    }
}
