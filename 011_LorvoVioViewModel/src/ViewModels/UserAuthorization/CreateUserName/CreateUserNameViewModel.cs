/*
 * Builds the username step of a registration: one Username field with four validations on a single
 * Form, and a continue command that takes the view model itself. Its step number is derived from
 * the verification step carried in the flow's parameter.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.CreateUserName
{
    /// <summary>
    /// A registration's step after verification: the username to log in with, 6 to 11 letters or
    /// digits, which the bank must accept as free.
    /// </summary>
    public class CreateUserNameViewModel : UserAuthorizationViewModel
    {
        public Form Form { get; } = new Form();

        public FormField Username { get; }

        /// <summary>
        /// Counts on from the flow's own verification step, so if VerificationStep is 2, this
        /// screen shows step 3.
        /// </summary>
        public override int CurrentStep => ParameterUserAuthorization.VerificationStep + 1;

        public CreateUserNameViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            Username = new FormField();
            Username.AddValidation(new FormFieldValidationRequired(Resources.CreateUsernameUsernameRequiredText));
            Username.AddValidation(new FormFieldValidationCharactersAlphaNumeric(Resources.CreateUsernameUsernameCharactersAlphaNumeric));
            Username.AddValidation(new FormFieldValidationCharactersMinimum(6, Resources.CreateUsernameUsernameCharactersMinimumText));
            Username.AddValidation(new FormFieldValidationCharactersMaximum(11, Resources.CreateUsernameUsernameCharactersMaximumText));
            Form.AddField(Username);

            // Assigned after the field is added to the form, because the command is handed this
            // view model.
            ContinueCommand = new CommandContinue(this, navigationService);
        }
    }
}
