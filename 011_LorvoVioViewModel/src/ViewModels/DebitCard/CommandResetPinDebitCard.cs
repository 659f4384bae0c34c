using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Sends the new PIN with the card's number to the bank, which asks for a one-time password
    /// before it sets the PIN, then shows the result.
    /// </summary>
    public class CommandResetPinDebitCard : CommandBaseActivityIndicatorAsync
    {
        private readonly DebitCardResetPinViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandResetPinDebitCard(DebitCardResetPinViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Nothing is sent unless the card number has 16 digits, the PIN four, and both PINs
        /// are the same.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var resetPin = _viewModel.Parameter.DebitCard.ResetPin();
            await resetPin.Execute(_viewModel.NewPin.GetValueAsString(), _viewModel.CardNumber.GetValueAsString());
            _viewModel.Parameter.ResultMessage = resetPin.ExecuteResultMessage;
            await _navigationService.Navigate<SuccessViewModel, ParameterDebitCard>(_viewModel.Parameter);
        }
    }
}
