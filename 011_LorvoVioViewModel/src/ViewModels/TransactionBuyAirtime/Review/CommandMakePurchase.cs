using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Review
{
    /// <summary>
    /// Has the bank carry out the purchase (after a one-time password when it asks for one) and
    /// opens the success screen; a purchase that fails stays on the review.
    /// </summary>
    public class CommandMakePurchase : CommandBaseActivityIndicatorAsync
    {
        private readonly ReviewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandMakePurchase(ReviewViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Parameter.Payment.Execute();
            await _navigationService.Navigate<SuccessViewModel, ParameterBuyAirtime>(_viewModel.Parameter);
        }
    }
}
