using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Login;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    /// <summary>
    /// Sends the code: a login's code confirms the login, an operation's code completes the
    /// operation the gateway holds. A wrong code is refused with the bank's message and the
    /// screen stays for another try.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly OneTimePasswordViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(OneTimePasswordViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.OneTimePasswordForm.Validate(out _);
            return _viewModel.OneTimePasswordForm.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var code = _viewModel.OneTimePasswordForm.OneTimePassword.GetValueAsString();

            if (_viewModel.Parameter.TransactionType == OneTimePasswordTransactionType.NonTransactional)
            {
                var accountHolder = await StateModel.Authentication.ConfirmOneTimePassword(code);
                await LoginNavigation.ContinueAfterSecondFactorAsync(_navigationService, accountHolder.NeedsTermsApproval);
                return;
            }

            var result = await _viewModel.Parameter.Authorization.SubmitOneTimePassword(code);
            await _navigationService.Close(_viewModel, result);
        }
    }
}
