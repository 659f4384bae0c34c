/*
 * Creates the ParameterUserAuthorization that the later steps of a flow receive. It sets the
 * title, flow, step numbers and total for the chosen type, then opens the personal details step
 * with it. Verification is step 2 for every type, while the total differs by type. Only a
 * registration sets a security-questions step.
 */
using System.Threading.Tasks;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.PersonalDetails;
using MvvmCross.Navigation;
using UserAuthorisationModel = LorvoVio.Model.UserAuthorization.UserAuthorization;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization
{
    /// <summary>
    /// Starts a registration, password reset or username retrieval from the login screen at its
    /// first step, the personal details. The steps counted: personal details, verification, then
    /// for a registration the username, password and security questions, for a reset the
    /// password.
    /// </summary>
    public class CommandStartFlow : CommandBaseAsynchronous
    {
        private readonly UserAuthorizationType _type;
        private readonly IMvxNavigationService _navigationService;

        public CommandStartFlow(UserAuthorizationType type, IMvxNavigationService navigationService) : base("")
        {
            _type = type;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Every type shares the same verification step number. The new UserAuthorisation model
            // carries the type, which later steps branch on.
            var flow = new ParameterUserAuthorization
            {
                VerificationStep = 2,
                UserAuthorisation = new UserAuthorisationModel(_type)
            };

            switch (_type)
            {
                case UserAuthorizationType.Registration:
                    flow.Title = Resources.UserAuthorizationFlowRegistrationPageTitle;
                    flow.Flow = Flow.UserAuthorizationRegistration;
                    // SAQStep equals TotalSteps, so the security questions are the last counted
                    // step, 5 of 5.
                    flow.SAQStep = 5;
                    flow.TotalSteps = 5;
                    break;
                case UserAuthorizationType.ForgotPassword:
                    flow.Title = Resources.UserAuthorizationFlowPasswordResetPageTitle;
                    flow.Flow = Flow.UserAuthorizationForgotPassword;
                    // 3 steps: personal details, verification, then the new password.
                    flow.TotalSteps = 3;
                    break;
                // Any type other than Registration and ForgotPassword becomes a username retrieval
                // with 2 steps, personal details then verification.
                default:
                    flow.Title = Resources.UserAuthorizationFlowUsernameRetrievePageTitle;
                    flow.Flow = Flow.UserAuthorizationForgotUsername;
                    flow.TotalSteps = 2;
                    break;
            }

            // The same instance moves through the flow, and later steps write into it, such as
            // LoginName and the success texts.
            await _navigationService.Navigate<PersonalDetailsViewModel, ParameterUserAuthorization>(flow);
        }
    }
}
