using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.ViewModels.UserAuthorization;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// The login screen, the detail of the pre-login shell: username and password, and the links
    /// to the flows and documents around logging in.
    /// </summary>
    public class LoginViewModel : MvxViewModel
    {
        public FormField Username { get; }

        public FormField Password { get; }

        /// <summary>
        /// Holds both fields; the login command validates it first.
        /// </summary>
        public Form Form { get; }

        /// <summary>
        /// The country decides whether the terms link shows beside the privacy policy.
        /// </summary>
        public bool IsTermsAndConditionsVisible => StateModel.CountryCustomisation.LoginIsTermsAndConditionFieldVisible;

        public ICommand LoginCommand { get; }

        /// <summary>
        /// The commands below open screens of their own jobs (forgot username and password,
        /// registration, the terms); one whose screen is not written yet is null, and the page
        /// leaves a null one out or inert.
        /// </summary>
        public ICommand ForgotUsernameCommand { get; }

        public ICommand ForgotPasswordCommand { get; }

        public ICommand RegisterCommand { get; }

        public ICommand ShowTermsAndConditionsCommand { get; }

        /// <summary>
        /// Opens the privacy policy.
        /// </summary>
        public ICommand PrivacyPolicyCommand { get; }

        public LoginViewModel(IMvxNavigationService navigationService)
        {
            Username = new FormField();
            Username.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));
            Password = new FormField();
            Password.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));

            Form = new Form();
            Form.AddField(Username);
            Form.AddField(Password);

            LoginCommand = new CommandLogin(this, navigationService);
            PrivacyPolicyCommand = new CommandPrivacyPolicy(navigationService);
            ForgotUsernameCommand = new CommandStartFlow(UserAuthorizationType.ForgotUsername, navigationService);
            ForgotPasswordCommand = new CommandStartFlow(UserAuthorizationType.ForgotPassword, navigationService);
            RegisterCommand = new CommandStartFlow(UserAuthorizationType.Registration, navigationService);
        }
    }
}
