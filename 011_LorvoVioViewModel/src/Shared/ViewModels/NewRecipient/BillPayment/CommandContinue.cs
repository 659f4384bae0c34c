/*
 * Continue button for the new biller form. Before running, it validates the form and, when the
 * biller is being saved, requires a non-blank name. Execution is handed to the validation strategy
 * stored on the parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly BillPaymentBillerNewViewModel _viewModel;

        public CommandContinue(BillPaymentBillerNewViewModel viewModel, string label = null) : base(label) => _viewModel = viewModel;

        public override bool MayContinueWithExecute()
        {
            var nameRequired = _viewModel.SaveBiller && string.IsNullOrWhiteSpace(_viewModel.Name.GetValueAsString());
            // The name check is applied after Validate, so its result replaces whatever Validate
            // set on the name field.
            _viewModel.Form.Validate(out string summary);
            if (nameRequired)
            {
                _viewModel.Name.IsValid = false;
                _viewModel.Name.Prompt = ViewModelResources.NewBeneficiaryNameRequiredMessage;
            }
            else
            {
                _viewModel.Name.IsValid = true;
                _viewModel.Name.Prompt = null;
            }
            return !nameRequired && _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter) =>
            await _viewModel.Parameter.BillPaymentBase.Execute();
    }
}
