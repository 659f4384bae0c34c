/*
 * Records a credit card as a fund-transfer beneficiary on the shared RecipientManagement, then
 * opens the review screen, which is built from that same object.
 */
using System.Threading.Tasks;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    public class CommandContinueAddCreditCardBeneficiary : CommandBaseActivityIndicatorAsync
    {
        Model.RecipientManagement.RecipientManagement _recipientManagement;
        IMvxNavigationService _navigationService;

        public CommandContinueAddCreditCardBeneficiary(Model.RecipientManagement.RecipientManagement parameter, IMvxNavigationService navigationService)
        {
            _recipientManagement = parameter;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The parameter is expected to be a ParameterNewRecipientCreditCard; its fields are
            // read with no type check.
            ParameterNewRecipientCreditCard param = parameter as ParameterNewRecipientCreditCard;
            // The card name is both the first and the last argument, and the literal "BCP" is the
            // same code that the review screen's switch maps to an account-number layout.
            await _recipientManagement.ReviewNewBeneficiaryFundTransferAsync(param.CardName, "BCP", param.CardNumber, param.CardName);
            var parameterRecipientManagement = new ParameterRecipientManagement(_recipientManagement);
            await _navigationService.Navigate<NewRecipientReviewViewModel, ParameterRecipientManagement>(parameterRecipientManagement);
        }
    }
}
