/*
 * Sends the transfer shown on the review to the gateway. Once that completes, it opens the success
 * screen with the same ParameterDomesticTransfer.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Review
{
    /// <summary>
    /// Executes the validated transfer, then shows its success screen; a failure keeps the review.
    /// </summary>
    public class CommandMakePayment : CommandBaseActivityIndicatorAsync
    {
        private readonly ReviewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandMakePayment(ReviewViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Parameter.TransferController.SelectedTransfer.Execute();
            // The success screen reads ExecuteTransactionReferenceNumber and TransactionMessage
            // from this same transfer, so Execute must finish before navigating.
            await _navigationService.Navigate<SuccessViewModel, ParameterDomesticTransfer>(_viewModel.Parameter);
        }
    }
}
