using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Beneficiary
{
    /// <summary>
    /// Opens the form for the saved beneficiary that was tapped.
    /// </summary>
    public class CommandRecipientSelected : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandRecipientSelected(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A new beneficiary started and left switches the transfer to once-off; paying a saved
            // one needs the saved-beneficiary lists back (a no-op when they are loaded).
            await _viewModel.Parameter.InternationalTransfer.Initialize(false);
            _viewModel.Parameter.SetSelectedRecipient((parameter as ListItemRecipient)?.Tag as Model.Recipient);
            await _navigationService.Navigate<FormViewModel, ParameterInternationalPayment>(_viewModel.Parameter);
        }
    }
}
