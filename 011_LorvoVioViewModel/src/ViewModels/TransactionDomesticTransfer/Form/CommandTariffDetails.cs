/*
 * Opens the MIPS tariff screen with the parameter the form view model holds. The form view model
 * decides when that parameter exists; this command only checks it for null each time it runs.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.MIPSTariffDetails;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form
{
    /// <summary>
    /// Shows the instant payment tariff of the transfer; does nothing until the transfer has
    /// instant payment details.
    /// </summary>
    public class CommandTariffDetails : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandTariffDetails(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (_viewModel.ParameterTariffDetails != null)
            {
                // The tariff screen takes this parameter's InstantPaymentCharges as the SourceURL
                // it shows.
                await _navigationService.Navigate<MIPSTariffDetailsViewModel, ParameterShowTariffInformation>(_viewModel.ParameterTariffDetails);
            }
        }
    }
}
