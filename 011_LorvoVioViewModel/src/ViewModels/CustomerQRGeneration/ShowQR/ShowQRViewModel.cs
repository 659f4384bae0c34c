/*
 * Shows the QR code handed over when the page is opened. Prepare stores that parameter, and the
 * code, description and header status all read from it, so they are unset until Prepare has run.
 * Done goes back to the QR landing page.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using CustomerQRLandingViewModel = LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing.LandingViewModel;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.ShowQR
{
    /// <summary>
    /// The customer's QR code for a merchant to scan; a code just created says so. Done returns
    /// to the accounts.
    /// </summary>
    public class ShowQRViewModel : MvxViewModel<ParameterShowQR>
    {
        private ParameterShowQR _parameter;

        public ShowQRViewModel(IMvxNavigationService navigationService)
        {
            // The pop hint returns to the landing page and removes the pages opened after it, not
            // only this one.
            DoneCommand = new CommandNavigate(() => navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(CustomerQRLandingViewModel))));
        }

        /// <summary>
        /// SavedQRViewModel always passes false, so saved codes show no header status.
        /// </summary>
        public bool ShouldShowHeaderStatus => _parameter.IsNew;

        public string QRCode => _parameter.QRCode;

        public string Description => _parameter.Description;

        public ICommand DoneCommand { get; }

        public override void Prepare(ParameterShowQR parameter)
        {
            _parameter = parameter;
        }
    }
}
