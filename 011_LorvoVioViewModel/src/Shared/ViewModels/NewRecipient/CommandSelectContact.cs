using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.InputForm;
using LorvoVio.ViewModel.Shared.ViewModels.ContactSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient
{
    /// <summary>
    /// Lets the customer pick a mobile number from the phone's contacts for a reference field.
    /// </summary>
    public class CommandSelectContact : CommandBaseAsynchronous
    {
        private readonly InputFormField _inputFormField;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectContact(InputFormField inputFormField, IMvxNavigationService navigationService) : base("")
        {
            _inputFormField = inputFormField;
            _navigationService = navigationService;
        }

        /// <summary>
        /// The contacts screen closes with the chosen number, or null when dismissed, which keeps
        /// the field as it was.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var mobileNumber = await _navigationService.Navigate<ContactsViewModel, InputFormField, string>(_inputFormField);
            if (!string.IsNullOrWhiteSpace(mobileNumber))
            {
                _inputFormField.Value = mobileNumber;
            }
        }
    }
}
