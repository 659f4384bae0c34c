/*
 * Starts the new-card branch of the credit card payment. It opens the new card screen in once-off
 * mode, together with a continuation command built on the same beneficiary view model and
 * navigation service, so that the card entered there goes into this screen's payment.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Beneficiary
{
    /// <summary>
    /// Opens the new card screen, which hands the card back to CommandContinueForNewRecipient.
    /// </summary>
    public class CommandNewRecipient : CommandBaseAsynchronous
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandNewRecipient(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService) : base(string.Empty)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The continuation shares _viewModel, so the card entered later lands in the same
            // Payment object the saved-card commands use.
            var viewParameter = new ParameterNewRecipientCreditCard(ContainingFlow.OnceOff, new CommandContinueForNewRecipient(_viewModel, _navigationService));
            await _navigationService.Navigate<CreditCardBeneficiaryNewViewModel, ParameterNewRecipientCreditCard>(viewParameter);
        }
    }
}
