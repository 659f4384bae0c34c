using System.Threading.Tasks;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// The last steps of a login, shared by the login and its second factors.
    /// </summary>
    public static class LoginNavigation
    {
        /// <summary>
        /// Once the bank has no further question: the terms when it wants them accepted first,
        /// else the landing.
        /// </summary>
        public static Task<bool> ContinueAfterSecondFactorAsync(IMvxNavigationService navigationService, bool needsTermsApproval)
        {
            return needsTermsApproval
                ? navigationService.Navigate<TermsAndConditionsViewModel>()
                : navigationService.Navigate<LandingRootViewModel>();
        }
    }
}
