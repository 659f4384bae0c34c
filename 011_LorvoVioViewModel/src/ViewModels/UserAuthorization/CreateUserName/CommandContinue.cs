/*
 * Validates the username form and asks the bank through CheckUsername whether the name can be
 * used. It then stores the name as LoginName on the shared UserAuthorisation and moves to the
 * password step with the same parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.CreatePassword;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.CreateUserName
{
    /// <summary>
    /// Has the bank check that the username is free, keeps it for the password step and goes on
    /// to it.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly CreateUserNameViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(CreateUserNameViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var userAuthorisation = _viewModel.ParameterUserAuthorization.UserAuthorisation;
            var username = _viewModel.Username.GetValueAsString();

            // If the check throws, LoginName stays as it was and no navigation happens; the name
            // is kept only after the check returns.
            await userAuthorisation.CheckUsername(username);
            // For a registration, the password step later sends this name with SetPassword.
            userAuthorisation.LoginName = username;
            await _navigationService.Navigate<CreatePasswordViewModel, ParameterUserAuthorization>(_viewModel.ParameterUserAuthorization);
        }
    }
}
