/*
 * Checks the new airtime recipient, asking for a name only when the recipient is to be saved, then
 * either starts mobile number verification or fills the flow's parameter and hands it on.
 * MayContinueWithExecute validates the form and the name. ExecuteImplementationAsync first looks
 * at the verification coordinator, so one continue may only start verification. A later continue
 * goes on once the coordinator reports the number as verified.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    /// <summary>
    /// Checks the recipient (a name is needed only to save it), verifies a wallet's number where
    /// that is required, then hands the recipient to the flow's continue command.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly BuyAirtimeBeneficiaryNewViewModel _viewModel;

        public CommandContinue(BuyAirtimeBeneficiaryNewViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override bool MayContinueWithExecute()
        {
            var name = _viewModel.RecipientName;
            // True only when saving, a name field exists and its text is blank; for example,
            // saving with "  " gives true, while not saving with "  " gives false.
            var nameRequired = _viewModel.MustSaveBeneficiary && name != null && string.IsNullOrWhiteSpace(name.GetValueAsString());
            // Every field is validated and the summary is thrown away; a blank name is flagged
            // after that, apart from the form's own rules.
            _viewModel.Form.Validate(out string _);
            if (nameRequired)
            {
                name.IsValid = false;
                name.Prompt = ViewModelResources.NewBeneficiaryNameRequiredMessage;
            }

            // Both checks must pass, so a blank name that is to be saved blocks continuing even on
            // a valid form.
            return !nameRequired && _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var coordinator = _viewModel.VerifyAndUpdateMobileNumberCoordinator;
            if (_viewModel.IsMobileNumberVerificationRequired && !coordinator.IsMobileNumberVerified)
            {
                await coordinator.VerifyMobileNumberCommand.ExecuteImplementationAsync(parameter);
                // Returning here means the recipient is not handed on in this run; it is handed on
                // by a later continue once IsMobileNumberVerified is true.
                return;
            }

            var referenceValues = UtilitiesPayeeReference.GetReferenceValue(_viewModel.ReferenceFields);
            if (referenceValues.Value == null)
            {
                // The number field of a wallet whose number is verified stands for no payee
                // reference.
                var field = _viewModel.ReferenceFields.First();
                // First throws when ReferenceFields is empty, so the fallback needs at least one
                // field.
                referenceValues.Label = field.Label;
                referenceValues.Value = field.GetValue();
            }

            var newRecipient = _viewModel.Parameter;
            newRecipient.Payee = _viewModel.Payee;
            newRecipient.Payee.ReferenceValues = referenceValues;
            newRecipient.Reference = referenceValues.Value;
            // Stays null when there is no name field.
            newRecipient.Name = _viewModel.RecipientName?.GetValueAsString();
            newRecipient.MustSaveRecipient = _viewModel.MustSaveBeneficiary;
            // The filled parameter is passed to its own continue command.
            newRecipient.ContinueCommand.Execute(newRecipient);
        }
    }
}
