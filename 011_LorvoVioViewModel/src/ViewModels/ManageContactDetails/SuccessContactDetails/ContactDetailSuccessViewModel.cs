/*
 * The success screen after a contact detail update: Prepare reads the shared
 * ParameterManageContactDetails to pick the subtitle and copy the bank's message, and Done pops
 * back to the contact details.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Resources;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails.SuccessContactDetails
{
    /// <summary>
    /// The bank took the new detail; Done returns to the contact details, which show it.
    /// </summary>
    public class ContactDetailSuccessViewModel : MvxViewModel<ParameterManageContactDetails>
    {
        public string SuccessMessageTitle { get; } = ViewModelResources.ContactDetailSuccessTitle;
        public string SuccessMessageSubTitle { get; private set; }
        public string TransactionMessage { get; private set; }
        public ICommand DoneCommand { get; }

        public ContactDetailSuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandDone(navigationService);
        }

        /// <summary>
        /// Both texts are plain auto-properties with no change notification, so they must be set
        /// here, before the view binds to them.
        /// </summary>
        public override void Prepare(ParameterManageContactDetails parameter)
        {
            // Any type other than Email gets the mobile number subtitle.
            SuccessMessageSubTitle = parameter.ContactDetailsType == ContactDetailsType.Email
                ? ViewModelResources.ContactDetailSuccessEmailSubTitle
                : ViewModelResources.ContactDetailSuccessMobileNumberSubTitle;
            // This is the same ContactDetails object that CommandUpdate called
            // UpdateContactDetails on, passed on unchanged as the parameter.
            TransactionMessage = parameter.ContactDetails.TransactionMessage;
        }
    }
}
