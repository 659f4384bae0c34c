using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorvoVio.Model.ContactUs;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Information.ContactUs
{
    /// <summary>
    /// The bank's contacts in their groups (general, from abroad); tapping a number calls it and
    /// tapping an e-mail address writes to it.
    /// </summary>
    [MenuNavigation("CONTACT_US")]
    public class ContactUsViewModel : MvxViewModel
    {
        public ContactUsViewModel()
        {
            var contactList = new ContactList();
            contactList.GetContactDetails();
            GroupedContacts = contactList.ContactUsDetails
                .Select((group, index) => new ContactUsGroup(group.Key, index == 0, group.Value))
                .ToList();
            ContactCommand = new CommandContact();
        }

        public List<ContactUsGroup> GroupedContacts { get; }

        public ICommand ContactCommand { get; }
    }
}
