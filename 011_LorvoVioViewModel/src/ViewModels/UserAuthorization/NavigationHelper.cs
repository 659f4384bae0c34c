using System.Threading.Tasks;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.CreatePassword;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.CreateUserName;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Success;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization
{
    internal static class NavigationHelper
    {
        /// <summary>
        /// Takes a flow on once the customer's details are verified and the one-time password
        /// they were sent is confirmed: a registration goes on to the username, a password reset
        /// to the new password, and a username retrieval ends on the success screen with the
        /// directions and, when the bank gave it, the username.
        /// </summary>
        internal static async Task ContinueAuthorizationFlow(UserAuthorizationViewModel viewModel, IMvxNavigationService navigationService)
        {
            var parameter = viewModel.ParameterUserAuthorization;

            // The one-time password the bank sent by SMS is entered and confirmed first; its
            // screen closes only with the code confirmed (or with null when the session ends).
            if (parameter.UserAuthorisation.RequireOneTimePassword
                && await StateViewModel.ShowOneTimePasswordAsync(new ParameterOneTimePassword(parameter.UserAuthorisation)) == null)
            {
                return;
            }

            switch (parameter.UserAuthorisation.UserAuthorizationType)
            {
                case UserAuthorizationType.Registration:
                    await navigationService.Navigate<CreateUserNameViewModel, ParameterUserAuthorization>(parameter);
                    break;
                case UserAuthorizationType.ForgotPassword:
                    await navigationService.Navigate<CreatePasswordViewModel, ParameterUserAuthorization>(parameter);
                    break;
                default:
                    parameter.SuccessText1 = Resources.UserAuthorizationFlowForgotUserNameSuccessText;
                    parameter.SuccessText2 = parameter.UserAuthorisation.LoginName;
                    await navigationService.Navigate<SuccessViewModel, ParameterUserAuthorization>(parameter);
                    break;
            }
        }
    }
}
