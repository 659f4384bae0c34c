using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Beneficiary
{
    /// <summary>
    /// Loads the payment details of the card that was tapped, then opens the form.
    /// </summary>
    public class CommandRecipientSelected : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandRecipientSelected(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The list passes a ListItemRecipient whose Tag is a Model.Recipient.
            var selectedRecipient = (ListItemRecipient)parameter;
            await _viewModel.Payment.SelectRecipient((Model.Recipient)selectedRecipient.Tag, RecipientType.PayCreditCard_Existing);
            await _navigationService.Navigate<FormViewModel, Model.Payment.Payment>(_viewModel.Payment);
        }
    }
}
