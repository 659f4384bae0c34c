/*
 * Pushes the privacy policy page through the navigation service handed in by the login screen; it
 * takes no parameter and keeps no state of its own.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Information.PrivacyPolicy;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// Opens the privacy policy.
    /// </summary>
    public class CommandPrivacyPolicy : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandPrivacyPolicy(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The command parameter is ignored, and the command finishes when the navigation call
            // does.
            await _navigationService.Navigate<PrivacyPolicyViewModel>();
        }
    }
}
