/*
 * The constructor attaches every rule and registers the fields with Form in order: Username first,
 * then Password and ConfirmPassword through the static AddPassword. ResetPasswordViewModel also
 * calls AddPassword. Prepare only stores the merchant, which CommandCreate later reads for the
 * account number and the trading name.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Resources;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.ViewModel.Input;
using UserAuthorizationResources = LorvoVio.ViewModel.ViewModels.UserAuthorization.Resources;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Create
{
    /// <summary>
    /// A new cashier's login: a username and a password, entered twice, under the rules of the
    /// customer's own username and password.
    /// </summary>
    public class CreateViewModel : MvxViewModel<Merchant>
    {
        /// <summary>
        /// Needs at least one lower-case letter, one upper-case letter and one digit, and eight or
        /// more characters in all. For example, "Abcdefg1" matches, while "abcdefg1" fails for lack
        /// of an upper-case letter.
        /// </summary>
        public const string PasswordComplexityPattern = "^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9]).{8,}$";

        public Obsato.DotNetStandard.ViewModel.Input.Form Form { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();
        public FormField Username { get; } = new FormField();
        public FormField Password { get; } = new FormField();
        public FormField ConfirmPassword { get; } = new FormField();
        public Merchant Merchant { get; private set; }
        public ICommand CreateCommand { get; }

        public CreateViewModel(IMvxNavigationService navigationService)
        {
            // The username must be present and alphanumeric, with 6 and 11 as its minimum and
            // maximum lengths, so "cash01", at six characters, meets the minimum.
            Username.AddValidation(new FormFieldValidationRequired(UserAuthorizationResources.CreateUsernameUsernameRequiredText));
            Username.AddValidation(new FormFieldValidationCharactersAlphaNumeric(UserAuthorizationResources.CreateUsernameUsernameCharactersAlphaNumeric));
            Username.AddValidation(new FormFieldValidationCharactersMinimum(6, UserAuthorizationResources.CreateUsernameUsernameCharactersMinimumText));
            Username.AddValidation(new FormFieldValidationCharactersMaximum(11, UserAuthorizationResources.CreateUsernameUsernameCharactersMaximumText));
            Form.AddField(Username);
            AddPassword(Form, Password, ConfirmPassword, ViewModelResources.RequiredMessage, UserAuthorizationResources.CreatePasswordConfirmPasswordRequiredText);
            CreateCommand = new CommandCreate(this, navigationService);
        }

        /// <summary>
        /// A password of the required strength and the same password again.
        /// </summary>
        public static void AddPassword(Obsato.DotNetStandard.ViewModel.Input.Form form, FormField password, FormField confirmPassword, string requiredMessage, string confirmRequiredMessage)
        {
            // Each field gets its own required message, so callers can word the two errors
            // differently.
            password.AddValidation(new FormFieldValidationRequired(requiredMessage));
            password.AddValidation(new FormFieldValidationRegexMatch(PasswordComplexityPattern, UserAuthorizationResources.CreatePasswordPasswordComplexityText));
            confirmPassword.AddValidation(new FormFieldValidationRequired(confirmRequiredMessage));
            // The match rule is given the password field itself rather than its current value.
            confirmPassword.AddValidation(new FormFieldValidationStringsDontMatch(password, UserAuthorizationResources.CreatePasswordConfirmPasswordPasswordsNotMatchingText));
            form.AddField(password);
            form.AddField(confirmPassword);
        }

        /// <summary>
        /// Merchant stays null until this runs.
        /// </summary>
        public override void Prepare(Merchant merchant)
        {
            Merchant = merchant;
        }
    }
}
