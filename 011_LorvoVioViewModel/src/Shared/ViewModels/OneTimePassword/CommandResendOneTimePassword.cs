using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    /// <summary>
    /// Asks the bank to send the code again; its texts are shown anew and the entry is emptied
    /// for it.
    /// </summary>
    public class CommandResendOneTimePassword : CommandBaseActivityIndicatorAsync
    {
        private readonly OneTimePasswordViewModel _viewModel;

        public CommandResendOneTimePassword(OneTimePasswordViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var userAuthorization = _viewModel.Parameter.UserAuthorization;
            if (userAuthorization != null)
            {
                await userAuthorization.ResendOneTimePassword();
                _viewModel.OneTimePasswordForm.Show(userAuthorization.OneTimePassword);
            }
            else
            {
                var authorization = _viewModel.Parameter.Authorization;
                await authorization.ResendOneTimePassword();
                _viewModel.OneTimePasswordForm.Show(authorization.OneTimePassword);
            }
            // Emptying the entry is no mistake of the user's, so the field is not left in error.
            _viewModel.OneTimePasswordForm.OneTimePassword.SetValueSafe(null);
            _viewModel.OneTimePasswordForm.Reset();
        }
    }
}
