/*
 * Two kinds of contact detail to manage: Email (the default) or MobileNumber.
 */
namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails
{
    public enum ContactDetailsType
    {
        Email, MobileNumber
    }
}
