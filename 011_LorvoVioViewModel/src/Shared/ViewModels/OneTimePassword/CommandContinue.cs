using System;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Login;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    /// <summary>
    /// Sends the code: a login's code confirms the login, an operation's code completes the
    /// operation the gateway holds, and a registration's, reset's or retrieval's code confirms
    /// it. A wrong code is refused with the bank's message and the screen stays for another try.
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

            // A forgotten username comes back with the confirmation of its code.
            var userAuthorization = _viewModel.Parameter.UserAuthorization;
            if (userAuthorization != null)
            {
                if (userAuthorization.UserAuthorizationType == UserAuthorizationType.ForgotUsername)
                    await userAuthorization.ConfirmOneTimePasswordForgotUsername(code);
                else
                    await userAuthorization.ConfirmOneTimePassword(code);

                await _navigationService.Close(_viewModel, new AuthorizationResult((Exception)null));
                return;
            }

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
