/*
 * Asks the customer to confirm leaving a user authorization flow. The title and message are
 * matched to the flow type read from the view model's ParameterUserAuthorization, and the login
 * screen opens only when the alert returns true. The alert service is resolved from the MvvmCross
 * container on each run, and a declined alert leaves the customer on the current step.
 */
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Login;
using MvvmCross;
using MvvmCross.Navigation;
using ViewModelResources = LorvoVio.ViewModel.Resources.ViewModelResources;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization
{
    /// <summary>
    /// Leaves a registration, password reset or username retrieval for the login screen, once the
    /// customer confirms.
    /// </summary>
    public class CommandCloseFlow : CommandBaseAsynchronous
    {
        private readonly UserAuthorizationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandCloseFlow(UserAuthorizationViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            string title;
            string message;
            // The type comes from the shared flow parameter created by CommandStartFlow.
            switch (_viewModel.ParameterUserAuthorization.UserAuthorisation.UserAuthorizationType)
            {
                case UserAuthorizationType.ForgotPassword:
                    title = Resources.UserAuthorizationFlowResetPasswordCancelFlowAlertDialogTitle;
                    message = Resources.UserAuthorizationFlowResetPasswordCancelFlowAlertDialogMessage;
                    break;
                case UserAuthorizationType.ForgotUsername:
                    title = Resources.UserAuthorizationFlowForgotUserNameCancelFlowAlertDialogTitle;
                    message = Resources.UserAuthorizationFlowForgotUserNameCancelFlowAlertDialogMessage;
                    break;
                // Any type other than the two forgotten-credential ones, Registration included,
                // gets the registration texts.
                default:
                    title = Resources.UserAuthorizationFlowRegistrationCancelFlowAlertDialogTitle;
                    message = Resources.UserAuthorizationFlowRegistrationCancelFlowAlertDialogMessage;
                    break;
            }

            // The cancel text comes before the accept text; only an accepted alert leaves the flow.
            if (await Mvx.IoCProvider.Resolve<IAlert>().Show(title, message, ViewModelResources.UserAlertDialogCancelButtonText, ViewModelResources.AlertDialogAcceptButtonText))
            {
                // Leaving only navigates to login; this command changes nothing on the flow
                // parameter.
                await _navigationService.Navigate<LoginViewModel>();
            }
        }
    }
}
