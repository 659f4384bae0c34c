using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Review
{
    /// <summary>
    /// Executes the validated payment (the bank may first ask for a one-time password) and opens
    /// the success screen with its reference.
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
            await _viewModel.Parameter.Payment.Execute();
            await _navigationService.Navigate<SuccessViewModel, ParameterBillPayment>(_viewModel.Parameter);
        }
    }
}
