/*
 * Closes the QR code screen in one of two ways, chosen by the flag given at construction. A
 * merchant who opened it from the menu simply gets the screen closed. After a new registration,
 * the stack is popped back to LandingRootViewModel and the merchant landing screen is opened on
 * top.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using LandingViewModel = LorvoVio.ViewModel.ViewModels.MerchantManagement.Landing.LandingViewModel;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode
{
    /// <summary>
    /// Closes the QR code. After a registration the registration's screens are dropped and the
    /// new merchant's screen opens.
    /// </summary>
    public class CommandClose : CommandBaseAsynchronous
    {
        private readonly MvxViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        /// <summary>
        /// The menu passes false here and CommandRegister passes true.
        /// </summary>
        private readonly bool _isNewRegistration;

        public CommandClose(MvxViewModel viewModel, IMvxNavigationService navigationService, bool isNewRegistration) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _isNewRegistration = isNewRegistration;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (!_isNewRegistration)
            {
                await _navigationService.Close(_viewModel);
                return;
            }

            // The pop comes before the navigation so the registration screens are gone before the
            // landing screen is pushed.
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(LandingRootViewModel), false));
            await _navigationService.Navigate<LandingViewModel>();
        }
    }
}
