/*
 * Opens the negotiated-rate screen with the form's payment parameter and waits for it to return a
 * NegotiatedRateDetail; a non-null result is handed to UpdatedNegotiatedRateDetail on the form
 * view model, and a null one changes nothing.
 */
using System.Threading.Tasks;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form.NegotiatedRate;
using LorvoVio.Presentation;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.InternationalTransfer;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    public class CommandNegotiatedRate : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandNegotiatedRate(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The same parameter object is passed, so the rate screen works on the transfer the
            // form is building.
            var content = await _navigationService.Navigate<NegotiatedRateViewModel, ParameterInternationalPayment, Model.InternationalTransfer.NegotiatedRateDetail>(_viewModel.Parameter);
            if (content != null)
            {
                _viewModel.UpdatedNegotiatedRateDetail(content);
            }
        }

    }
}
