using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// Logs in with the username and password once both are filled in; an incomplete form shows
    /// its messages and goes no further.
    /// </summary>
    public class CommandLogin : CommandBaseActivityIndicatorAsync
    {
        private readonly LoginViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandLogin(LoginViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        /// <summary>
        /// A refused password throws, and its message is shown by the exception handler. The
        /// bank's answer then says which step comes next: the terms, the security question, the
        /// one-time password, or none, which opens the landing.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (!StateModel.Application.GatewaySessionEstablished)
            {
                await StateModel.Application.EstablishGatewaySessionAsync();
                StateModel.StartSession();
            }

            var authentication = StateModel.Authentication;

            // False means an answer that is none of the login's outcomes; the login page stays.
            if (!await authentication.LoginAsync(_viewModel.Username.GetValueAsString(), _viewModel.Password.GetValueAsString()))
            {
                return;
            }

            switch (authentication.SecondFactorAuthentication)
            {
                case AccountHolderAuthentication.SecondFactorAuthenticationType.SecurityQuestion:
                    await _navigationService.Navigate<SecurityQuestionViewModel>();
                    break;

                case AccountHolderAuthentication.SecondFactorAuthenticationType.OneTimePassword:
                    await _navigationService.Navigate<OneTimePasswordViewModel, ParameterOneTimePassword>(
                        new ParameterOneTimePassword(authentication.Authorization, OneTimePasswordTransactionType.NonTransactional));
                    break;

                default:
                    await LoginNavigation.ContinueAfterSecondFactorAsync(_navigationService, authentication.IsShowTermsAndConditions);
                    break;
            }
        }
    }
}
