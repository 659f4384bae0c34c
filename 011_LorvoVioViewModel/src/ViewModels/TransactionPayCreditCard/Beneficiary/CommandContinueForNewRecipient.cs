using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Beneficiary
{
    /// <summary>
    /// Continuation passed to the new card screen: the payment goes to the card entered (saved
    /// with it when the customer asked), then the form opens.
    /// </summary>
    public class CommandContinueForNewRecipient : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinueForNewRecipient(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var newRecipient = (ParameterNewRecipientCreditCard)parameter;
            await _viewModel.Payment.SelectRecipient(RecipientType.PayCreditCard_OnceOff);
            // The card number is the payee's reference, which the validation sends.
            await _viewModel.Payment.SetNewRecipient(new RecipientDetailedNew(newRecipient.CardName,
                new PayeeReferenceCollection { Value = newRecipient.CardNumber }, new Payee(), newRecipient.MustSaveRecipient));
            await _navigationService.Navigate<FormViewModel, Model.Payment.Payment>(_viewModel.Payment);
        }
    }
}
