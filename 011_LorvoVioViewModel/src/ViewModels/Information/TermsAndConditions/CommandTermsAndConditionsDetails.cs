/*
 * Opens TermsAndConditionsDetailsViewModel with no parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditionsDetails;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions
{
    /// <summary>
    /// Opens the terms document.
    /// </summary>
    public class CommandTermsAndConditionsDetails : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandTermsAndConditionsDetails(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The command parameter is ignored, so any binding value opens the same document
            // screen.
            await _navigationService.Navigate<TermsAndConditionsDetailsViewModel>();
        }
    }
}
