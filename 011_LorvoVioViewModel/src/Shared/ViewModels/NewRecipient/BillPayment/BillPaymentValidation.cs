/*
 * Abstract base for bill-payment checks tied to one new-biller view model; subclasses supply the
 * asynchronous Execute, and ExecuteHelper copies the entered name, reference values and save
 * choice into the view model's Parameter before continuing.
 */
using System.Threading.Tasks;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;


namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public abstract class BillPaymentValidation 
    {
        protected readonly BillPaymentBillerNewViewModel _viewModel;
        public abstract Task Execute();

        protected BillPaymentValidation(BillPaymentBillerNewViewModel viewModel)
        {
            _viewModel = viewModel;
        }
        public void ExecuteHelper()
        {
            _viewModel.Parameter.Name = _viewModel.Name.GetValueAsString();
            _viewModel.Parameter.Payee.ReferenceValues = UtilitiesPayeeReference.GetReferenceValue(_viewModel.ReferenceFields);
            _viewModel.Parameter.MustSaveRecipient = _viewModel.SaveBiller;

            // Runs only after the three assignments above, so the command receives a Parameter
            // that already holds the entered values.
            _viewModel.Parameter.ContinueCommand.Execute(_viewModel.Parameter);

        }
    }
}
