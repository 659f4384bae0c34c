using System.Windows.Input;
using LorvoVio.Model.ManageContactDetail;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails
{
    /// <summary>
    /// Shows the customer's e-mail address and mobile number, masked, with a way to add or change
    /// each. They are read again each time the page appears, so a change shows on return.
    /// </summary>
    [MenuNavigation("CONTACT_DETAILS")]
    public class ViewContactDetailsViewModel : MvxViewModel
    {
        private string _maskedEmail;
        private string _maskedMobileNumber;

        public string MaskedEmail
        {
            get => _maskedEmail;
            set => SetProperty(ref _maskedEmail, value);
        }

        public string MaskedMobileNumber
        {
            get => _maskedMobileNumber;
            set => SetProperty(ref _maskedMobileNumber, value);
        }

        /// <summary>
        /// Takes the ContactDetailsType to change as its parameter.
        /// </summary>
        public ICommand NavigateToUpdateContactDetailsCommand { get; }

        public ICommand NavigateToFindNearestBranch { get; }

        internal ContactDetails ContactDetails { get; private set; }

        public ViewContactDetailsViewModel(IMvxNavigationService navigationService)
        {
            NavigateToUpdateContactDetailsCommand = new CommandUpdateContactDetails(this, navigationService);
            NavigateToFindNearestBranch = new CommandMenuNavigation(navigationService, new Model.Menu.MenuItem { Key = "ATM_BRANCH_LOCATOR", Label = string.Empty });
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            await new OperationLoadContactDetails(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        internal void SetContactDetails(ContactDetails contactDetails)
        {
            ContactDetails = contactDetails;
            MaskedEmail = contactDetails.MaskedEmail;
            MaskedMobileNumber = contactDetails.MaskedMobileNumber;
        }
    }
}
