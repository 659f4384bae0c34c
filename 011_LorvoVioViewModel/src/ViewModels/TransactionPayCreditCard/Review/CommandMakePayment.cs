/*
 * Last step of the card payment: the reviewed payment is executed, and the same payment object
 * goes on to the success screen.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Review
{
    /// <summary>
    /// Carries out the payment; the success screen opens only when it went through.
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
            // An exception from Execute leaves the method before Navigate runs, so the review
            // stays open when the payment fails.
            await _viewModel.Payment.Execute();
            await _navigationService.Navigate<SuccessViewModel, Model.Payment.Payment>(_viewModel.Payment);
        }
    }
}
