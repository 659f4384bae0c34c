// Part of the Xamarin.Essentials replacement: the phone's contacts, from the device setting
// LORVOVIO_DEVICE_CONTACTS ("name=number" pairs separated by ";"), one number each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Contacts
    {
        public static Task<IEnumerable<Contact>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            // Unlike Xamarin.Essentials, which reads the address book, this parses text: "A=1;x;B
            // = 2=3" gives A with 1 and B with 2=3.
            var contacts = (DeviceSettings.Contacts ?? string.Empty)
                .Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('=', 2))
                .Where(pair => pair.Length == 2)
                .Select(pair => new Contact(pair[0].Trim(), new List<ContactPhone> { new ContactPhone(pair[1].Trim()) }));
            return Task.FromResult(contacts.ToList().AsEnumerable());
        }
    }

    public class Contact
    {
        public Contact(string displayName, List<ContactPhone> phones)
        {
            DisplayName = displayName;
            Phones = phones;
        }

        public string DisplayName { get; }

        public List<ContactPhone> Phones { get; }
    }

    public class ContactPhone
    {
        public ContactPhone(string phoneNumber)
        {
            PhoneNumber = phoneNumber;
        }

        public string PhoneNumber { get; }
    }
}
