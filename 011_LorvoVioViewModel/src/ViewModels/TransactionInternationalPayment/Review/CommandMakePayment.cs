/*
 * Runs the international transfer held in the review screen's parameter, then opens the success
 * screen with that same parameter object, so the success screen can read the transfer's
 * transaction details from it.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Review
{
    public class CommandMakePayment : CommandBaseActivityIndicatorAsync
    {
        private readonly ReviewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandMakePayment(ReviewViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The navigation waits for this call; if Execute throws, the exception propagates and
            // the success screen is not opened.
            await _viewModel.Parameter.InternationalTransfer.Execute();

            await _navigationService.Navigate<SuccessViewModel, ParameterInternationalPayment>(_viewModel.Parameter);
        }
    }
}
