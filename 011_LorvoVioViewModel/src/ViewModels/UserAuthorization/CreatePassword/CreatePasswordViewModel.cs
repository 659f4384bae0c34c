/*
 * Collects a new password twice for a registration or a password reset and reports which step of
 * the flow this screen is. Both fields sit on Form with their validations: Password must be
 * present and complex enough, and ConfirmPassword must be present and equal to Password.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.UserAuthorization;
using MvvmCross.Navigation;
using ViewModelResources = LorvoVio.ViewModel.Resources.ViewModelResources;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.CreatePassword
{
    /// <summary>
    /// The new password of a registration (after its username) or of a password reset (after
    /// verification), entered twice.
    /// </summary>
    public class CreatePasswordViewModel : UserAuthorizationViewModel
    {
        /// <summary>
        /// At least 8 characters with an upper case letter, a lower case letter and a digit.
        /// </summary>
        private const string PasswordComplexityPattern = "^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9]).{8,}$";

        public Form Form { get; } = new Form();

        public FormField Password { get; }

        public FormField ConfirmPassword { get; }

        /// <summary>
        /// A registration passes through the username screen between verification and this one,
        /// while a password reset comes here straight from verification. With VerificationStep 3, a
        /// registration shows step 5 and a reset shows step 4.
        /// </summary>
        public override int CurrentStep => ParameterUserAuthorization.UserAuthorisation.UserAuthorizationType == UserAuthorizationType.Registration
            ? ParameterUserAuthorization.VerificationStep + 2
            : ParameterUserAuthorization.VerificationStep + 1;

        public CreatePasswordViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            Password = new FormField();
            Password.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            // "Password1" passes, but "password1" fails because it has no upper case letter.
            Password.AddValidation(new FormFieldValidationRegexMatch(PasswordComplexityPattern, Resources.CreatePasswordPasswordComplexityText));
            Form.AddField(Password);

            ConfirmPassword = new FormField();
            ConfirmPassword.AddValidation(new FormFieldValidationRequired(Resources.CreatePasswordConfirmPasswordRequiredText));
            // Compares against the Password field, so its value must be entered before this check
            // means anything.
            ConfirmPassword.AddValidation(new FormFieldValidationStringsDontMatch(Password, Resources.CreatePasswordConfirmPasswordPasswordsNotMatchingText));
            Form.AddField(ConfirmPassword);

            ContinueCommand = new CommandContinue(this, navigationService);
        }
    }
}
