using System.Threading.Tasks;
using LorvoVio.Model.Payment;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Beneficiary
{
    /// <summary>
    /// Loads the cards that can be paid while an activity indicator is shown.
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
            await _viewModel.Payment.Initialise(PaymentGroup.CreditCard, PaymentType.BillPayment);
        }
    }
}
