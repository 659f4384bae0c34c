/*
 * Turns a completed airtime form into a pending beneficiary on the shared RecipientManagement and
 * opens the review screen for it. The review call is awaited before navigating, because
 * NewRecipientReviewViewModel reads its details from that same object while it prepares.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    public class CommandContinueAddAirtimeBeneficiary : CommandBaseActivityIndicatorAsync
    {
        readonly Model.RecipientManagement.RecipientManagement _recipientManagement;
        readonly IMvxNavigationService _navigationService;

        public CommandContinueAddAirtimeBeneficiary(Model.RecipientManagement.RecipientManagement recipientManagement, IMvxNavigationService navigationService)
        {
            _recipientManagement = recipientManagement;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Any other parameter type is ignored, so no review call is made and no screen opens.
            if (parameter is ParameterNewRecipientBuyAirtime param)
            {
                // Uses the bill-payment review call with the payee identifier and the typed
                // reference; the two middle arguments are empty strings.
                await _recipientManagement.ReviewNewBeneficiaryBillPaymentAsync(param.Payee.Identifier, param.Reference, string.Empty, string.Empty, param.Name);
                var parameterRecipientManagement = new ParameterRecipientManagement(_recipientManagement);
                await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
            }
        }
    }
}
