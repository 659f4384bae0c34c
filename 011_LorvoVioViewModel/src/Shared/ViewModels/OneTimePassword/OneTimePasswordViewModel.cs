using System.Windows.Input;
using LorvoVio.Model;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword
{
    /// <summary>
    /// The one-time password the bank sent by SMS, entered to complete what waits for it: a login
    /// (which then goes on to the landing) or an operation the gateway holds, whose result this
    /// screen closes with, or a registration, password reset or username retrieval, which goes on
    /// once the screen closes. The code may be sent again; a wrong code may be entered again.
    /// </summary>
    public class OneTimePasswordViewModel : MvxViewModel<ParameterOneTimePassword, AuthorizationResult>
    {
        public ParameterOneTimePassword Parameter { get; private set; }

        public OneTimePasswordForm OneTimePasswordForm { get; }

        /// <summary>
        /// Run by the entry once all the code's digits are typed; the same as continuing.
        /// </summary>
        public ICommand OneTimePasswordEnteredCommand => ContinueCommand;

        public ICommand ContinueCommand { get; }

        public ICommand ResendOneTimePasswordCommand { get; }

        public OneTimePasswordViewModel(IMvxNavigationService navigationService)
        {
            OneTimePasswordForm = new OneTimePasswordForm();
            ContinueCommand = new CommandContinue(this, navigationService);
            ResendOneTimePasswordCommand = new CommandResendOneTimePassword(this);
        }

        public override void Prepare(ParameterOneTimePassword parameter)
        {
            Parameter = parameter;
            OneTimePasswordForm.Show(parameter.Authorization?.OneTimePassword ?? parameter.UserAuthorization?.OneTimePassword);
        }
    }
}
