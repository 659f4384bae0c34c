/*
 * Validates the update form, copies the edited value into the shared ContactDetails model, asks
 * the bank to apply it, then opens the success screen with the same parameter object. Only one
 * field is written on each run, chosen by ShouldUpdateEmailField, while the prefix and both flags
 * go to the update call.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.ManageContactDetails.SuccessContactDetails;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails.UpdateContactDetails
{
    /// <summary>
    /// Sends the new detail to the bank (which confirms it with a one-time password), then shows
    /// the result; an invalid field shows its message and nothing is sent.
    /// </summary>
    public class CommandUpdate : CommandBaseActivityIndicatorAsync
    {
        private readonly UpdateContactDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandUpdate(UpdateContactDetailsViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validation runs so each field can show its message; the result is read from IsValid,
            // not from the discarded out value.
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The model is changed in place, and this same object is handed to the success screen
            // below.
            var contactDetails = _viewModel.Parameter.ContactDetails;
            // When the flag is false, the mobile number is written, whatever the mobile flag says.
            if (_viewModel.ShouldUpdateEmailField)
            {
                contactDetails.Email = _viewModel.Email.GetValueAsString();
            }
            else
            {
                contactDetails.MobileNumber = _viewModel.Mobile.GetValueAsString();
            }

            // The success screen opens only after this call has returned.
            await contactDetails.UpdateContactDetails(_viewModel.PrefixValue.GetValueAsString(), _viewModel.ShouldUpdateEmailField, _viewModel.ShouldUpdateMobileNoField);

            // Reusing the parameter lets the success screen read the TransactionMessage left on
            // this model.
            await _navigationService.Navigate<ContactDetailSuccessViewModel, ParameterManageContactDetails>(_viewModel.Parameter);
        }
    }
}
