/*
 * Wraps the transfer controller's initialisation as an asynchronous operation, so the beneficiary
 * screen can run it with an activity indicator before reading the controller's recipients.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary
{
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly BeneficiaryViewModel _viewModel;

        public OperationInitialize(BeneficiaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.Parameter.TransferController.Initialise();
        }
    }
}
