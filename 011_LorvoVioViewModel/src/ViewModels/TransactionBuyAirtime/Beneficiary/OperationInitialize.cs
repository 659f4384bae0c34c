using System.Threading.Tasks;
using LorvoVio.Model.Payment;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Beneficiary
{
    /// <summary>
    /// Reads the customer's saved airtime recipients while an activity indicator is shown.
    /// </summary>
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly BeneficiaryViewModel _viewModel;

        public OperationInitialize(BeneficiaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.Payment.Initialise(PaymentGroup.BillPayment, PaymentType.Airtime);
        }
    }
}
