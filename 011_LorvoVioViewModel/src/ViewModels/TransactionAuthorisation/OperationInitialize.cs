/*
 * Load step of the authorisation screen: it fetches the detail for one reference number from a new
 * TransactionAuthorisations model and passes the result to the view model's Show, which builds the
 * displayed rows.
 */
using System.Threading.Tasks;
using LorvoVio.Model.TransactionAuthorisation;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    /// <summary>
    /// Loads the payment's details by its reference number.
    /// </summary>
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly TransactionAuthorisationViewModel _viewModel;
        private readonly string _referenceNumber;

        public OperationInitialize(TransactionAuthorisationViewModel viewModel, string referenceNumber)
        {
            _viewModel = viewModel;
            _referenceNumber = referenceNumber;
        }

        public override async Task ExecuteImplementationAsync()
        {
            // If the fetch throws, Show is not reached and the view model keeps its earlier
            // values.
            _viewModel.Show(await new TransactionAuthorisations().GetTransactionAuthorisationDetail(_referenceNumber));
        }
    }
}
