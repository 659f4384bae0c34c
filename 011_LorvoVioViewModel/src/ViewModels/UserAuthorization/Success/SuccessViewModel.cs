/*
 * Final screen of an authorisation flow. Prepare logs the end of the flow and chooses the texts to
 * display. Business accounts in the forgot-password or registration flows get a fixed second text
 * and the model's transaction message. All other cases use the second text stored on the
 * parameter, with no message.
 */
using LorvoVio.Presentation;
using LorvoVio.Model;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Success
{
    public class SuccessViewModel : UserAuthorizationViewModel
    {
        /// <summary>
        /// Read live from the parameter, unlike SuccessText2, which is fixed in Prepare.
        /// </summary>
        public string SuccessText1 => ParameterUserAuthorization.SuccessText1;
        public string SuccessText2 { get; set; }
        public string TransactionMessageText { get; set; }
        /// <summary>
        /// The step equals the total, so progress shows as complete.
        /// </summary>
        public override int CurrentStep => TotalSteps;

        public SuccessViewModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
            ContinueCommand = new CommandContinue(navigationService);
        }

        public override void Prepare(ParameterUserAuthorization parameter)
        {
            base.Prepare(parameter);

            // Logged on each call to Prepare, before the texts are chosen.
            StateViewModel.Analytics.LogFlowEnd(parameter.Flow, null);

            if ((ParameterUserAuthorization.Flow == Flow.UserAuthorizationForgotPassword || ParameterUserAuthorization.Flow == Flow.UserAuthorizationRegistration)
                && ParameterUserAuthorization.UserAuthorisation.AccountPortfolioType == AccountPortfolioType.Business)
            {
                SuccessText2 = Resources.UserAuthorizationFlowForgotPasswordSuccessText2Text;
                TransactionMessageText = ParameterUserAuthorization.UserAuthorisation.TransactionMessage;
            }
            else
            {
                SuccessText2 = ParameterUserAuthorization.SuccessText2;
                // Cleared so that no transaction message shows outside the business case.
                TransactionMessageText = null;
            }
        }
    }
}
