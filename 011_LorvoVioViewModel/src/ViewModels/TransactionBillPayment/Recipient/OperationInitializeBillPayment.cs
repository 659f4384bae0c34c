/*
 * Wraps the view model's payment initialisation, for the bill payment group and type, as an
 * asynchronous operation that RecipientViewModel runs during its Initialize.
 */
using System.Threading.Tasks;
using LorvoVio.Model.Payment;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient
{
    /// <summary>
    /// Loads the customer's saved billers while an activity indicator is shown.
    /// </summary>
    public class OperationInitializeBillPayment : OperationBaseAsynchronous
    {
        private readonly RecipientViewModel _viewModel;

        public OperationInitializeBillPayment(RecipientViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Returns the task from Initialise directly rather than awaiting it here, so whoever
        /// awaits this operation awaits the payment's own work.
        /// </summary>
        public override Task ExecuteImplementationAsync() =>
            _viewModel.Payment.Initialise(PaymentGroup.BillPayment, PaymentType.BillPayment);
    }
}
