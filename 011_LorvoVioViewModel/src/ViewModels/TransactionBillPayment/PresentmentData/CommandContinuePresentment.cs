/*
 * Runs when the customer continues from the presented bill. Once the form validates, it builds
 * reference values from the view model's reference fields and writes their additional values into
 * the payee's reference values. It then passes the same ParameterBillPayment on to FormViewModel.
 * The view model must have been prepared first, because the command reads its Parameter and
 * ReferenceFields.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.PresentmentData
{
    /// <summary>
    /// Keeps the further references entered for the bill with the biller's references, then
    /// opens the payment form.
    /// </summary>
    public class CommandContinuePresentment : CommandBaseAsynchronous
    {
        private readonly PresentmentDataViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinuePresentment(PresentmentDataViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate runs before IsValid is read, so the check reflects the values entered now;
            // the message it returns is discarded.
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The payee updated here is the one the payment already holds, so the new values reach
            // the form through the unchanged parameter; only AdditionalValues of the built
            // reference value are applied.
            var payee = _viewModel.Parameter.Payment.GetRecipient<RecipientDetailed>().Payee;
            payee.ReferenceValues.Update(UtilitiesPayeeReference.GetReferenceValue(_viewModel.ReferenceFields).AdditionalValues);
            await _navigationService.Navigate<FormViewModel, ParameterBillPayment>(_viewModel.Parameter);
        }
    }
}
