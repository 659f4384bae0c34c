/*
 * Handles the password step for registration and password reset, both through the flow parameter's
 * UserAuthorisation. Before running, the whole form is validated so every field shows its
 * messages, and the command stops if the form is invalid. A registration sends the login name kept
 * by the username step together with the password, then opens the security questions. Any other
 * type sends the new password alone, fills the two success texts and opens the success screen.
 */
using System.Threading.Tasks;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.SecurityQuestionsAnswers;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.CreatePassword
{
    /// <summary>
    /// A registration sets the username and password, and the bank answers with the security
    /// questions to answer next; a password reset replaces the password and ends on the success
    /// screen.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly CreatePasswordViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(CreatePasswordViewModel viewModel, IMvxNavigationService navigationService) : base("")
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
            var flow = _viewModel.ParameterUserAuthorization;
            var password = _viewModel.Password.GetValueAsString();

            // Only Registration is checked, so every other type takes the reset path.
            if (flow.UserAuthorisation.UserAuthorizationType == UserAuthorizationType.Registration)
            {
                // LoginName was stored by the username step's command after CheckUsername
                // returned.
                await flow.UserAuthorisation.SetPassword(flow.UserAuthorisation.LoginName, password);
                await _navigationService.Navigate<SecurityQuestionsViewModel, ParameterUserAuthorization>(flow);
                return;
            }

            await flow.UserAuthorisation.CreatePassword(password);
            // Set on the parameter before navigating, so the success screen receives them with it.
            flow.SuccessText1 = Resources.UserAuthorizationFlowResetPasswordSuccessText1;
            flow.SuccessText2 = Resources.UserAuthorizationFlowResetPasswordSuccessText2;
            await _navigationService.Navigate<SuccessViewModel, ParameterUserAuthorization>(flow);
        }
    }
}
