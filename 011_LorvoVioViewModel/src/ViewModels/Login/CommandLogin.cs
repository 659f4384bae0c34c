using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// Logs in with the username and password once both are filled in; an incomplete form shows
    /// its messages and goes no further.
    /// </summary>
    public class CommandLogin : CommandBaseActivityIndicatorAsync
    {
        private readonly LoginViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandLogin(LoginViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        /// <summary>
        /// The login itself (StateModel.Authentication.LoginAsync, the bank's second step, the
        /// landing) comes with the login job.
        /// </summary>
        public override Task ExecuteImplementationAsync(object parameter)
        {
            return Task.CompletedTask;
        }
    }
}
