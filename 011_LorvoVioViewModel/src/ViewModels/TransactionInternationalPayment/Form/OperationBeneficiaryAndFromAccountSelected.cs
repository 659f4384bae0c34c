using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    /// <summary>
    /// Once a saved recipient and the paying account are both known, asks the bank for the
    /// currencies and charges that apply to them and opens the transaction details.
    /// </summary>
    public class OperationBeneficiaryAndFromAccountSelected : OperationBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly Account _account;

        public OperationBeneficiaryAndFromAccountSelected(FormViewModel viewModel, Account account)
        {
            _viewModel = viewModel;
            _account = account;
            ShowActivityIndicator = true;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.Parameter.InternationalTransfer.SelectRecipientAndFromAccount(_viewModel.Parameter.Recipient, _account);

            // Shown only once the bank has answered, so the currency and charge lists are filled.
            _viewModel.IsTransactionDetailsAvailable = true;
        }
    }
}
