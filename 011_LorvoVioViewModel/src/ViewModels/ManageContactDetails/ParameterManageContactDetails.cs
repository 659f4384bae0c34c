using LorvoVio.Model.ManageContactDetail;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails
{
    /// <summary>
    /// The customer's contact details as last read, and the one of them being changed; the update
    /// and success screens share it.
    /// </summary>
    public class ParameterManageContactDetails
    {
        public ContactDetails ContactDetails { get; }
        public ContactDetailsType ContactDetailsType { get; }

        public ParameterManageContactDetails(ContactDetails contactDetails, ContactDetailsType contactDetailsType)
        {
            ContactDetails = contactDetails;
            ContactDetailsType = contactDetailsType;
        }
    }
}
