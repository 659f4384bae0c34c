/*
 * Runs in a fixed order. The form must first pass local validation in MayContinueWithExecute. The
 * chosen options and the remittance texts are then set on the transfer, followed by the
 * instant-payment flag. Only after that does the transfer validate the amount, so the gateway's
 * validation sees all of these values.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form
{
    /// <summary>
    /// Validates the form, then has the gateway validate the transfer with the amount, reference
    /// and chosen options, and opens the review; a refusal (such as an amount above the balance)
    /// is shown by the command base and the form stays.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(FormViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate updates IsValid; the summary message it returns is discarded here.
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var transfer = _viewModel.Parameter.TransferController.SelectedTransfer;

            // Each option is null when its field is missing or has no chosen ListItem. The
            // remittance and sender/receiver texts are null when their fields do not exist.
            transfer.SetNotOnUsValidateRequestParameter(Option(_viewModel.Charge), Option(_viewModel.PaymentReason), Option(_viewModel.SenderReceiver),
                _viewModel.Remittance1?.GetValueAsString(), _viewModel.Remittance2?.GetValueAsString(), _viewModel.Remittance3?.GetValueAsString(),
                _viewModel.SenderReceiver1?.GetValueAsString(), _viewModel.SenderReceiver2?.GetValueAsString());
            // Instant payment counts only when the checkbox is both shown and checked; a checked
            // but hidden box sends false.
            transfer.DidSelectInstantPayment(_viewModel.ShouldShowIPSCheckBox && _viewModel.CheckBoxChecked);

            // decimal.Parse uses the current culture and throws on text that is not a number. For
            // example, "150.50" gives 150.50 in TransferCurrencyCode.
            var amount = new Money(_viewModel.TransferCurrencyCode, decimal.Parse(_viewModel.Amount.GetValueAsString()));
            await transfer.Validate(amount, _viewModel.Reference?.GetValueAsString());

            // Reached only if Validate does not throw; the review reads the validated transfer
            // from this same parameter.
            await _navigationService.Navigate<ReviewViewModel, ParameterDomesticTransfer>(_viewModel.Parameter);
        }

        private static KeyValueInformation Option(FormField field)
        {
            // Null when the field is null, its value is not a ListItem, or its Tag is not a
            // KeyValueInformation.
            return (field?.Value as ListItem)?.Tag as KeyValueInformation;
        }
    }
}
