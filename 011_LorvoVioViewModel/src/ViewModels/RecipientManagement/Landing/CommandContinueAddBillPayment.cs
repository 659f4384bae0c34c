/*
 * Passes a selected biller and its reference to the shared RecipientManagement through the
 * bill-payment review call, then opens the new-recipient review screen on that same object.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    public class CommandContinueAddBillPayment : CommandBaseActivityIndicatorAsync
    {
        Model.RecipientManagement.RecipientManagement _parameter;
        IMvxNavigationService _navigationService;

        public CommandContinueAddBillPayment(Model.RecipientManagement.RecipientManagement parameter, IMvxNavigationService navigationService)
        {
            _parameter = parameter;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Only a ParameterNewRecipientBillPayment triggers anything; other parameters fall
            // through without effect.
            if (parameter is ParameterNewRecipientBillPayment param)
            {
                // Unlike the airtime command, the reference comes from the payee's ReferenceValues
                // rather than from user input, and the name is passed in both the third and the
                // last position.
                await _parameter.ReviewNewBeneficiaryBillPaymentAsync(param.Payee.Identifier, param.Payee.ReferenceValues.Value, param.Name, string.Empty, param.Name);
                var parameterRecipientManagement = new ParameterRecipientManagement(_parameter);
                await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
            }
        }
    }
}
