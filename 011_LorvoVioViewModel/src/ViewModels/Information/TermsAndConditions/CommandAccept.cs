/*
 * Records the terms acceptance through the session's authentication, then opens the landing root.
 * Because the first call is awaited, the landing opens only after acceptance completes. If
 * acceptance throws, no navigation happens.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions
{
    /// <summary>
    /// Accepts the terms, which completes the login, and opens the landing.
    /// </summary>
    public class CommandAccept : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandAccept(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await StateModel.Authentication.AcceptTermsAndConditionsAsync();
            await _navigationService.Navigate<LandingRootViewModel>();
        }
    }
}
