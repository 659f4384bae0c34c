using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace LorvoVio.Model.ContactUs
{
    public partial class ContactList
    {
        /// <summary>
        /// Fills ContactUsDetails from the bundled contact file: one entry per group (such as
        /// "General" or "International"), each with its contacts in the file's order.
        /// </summary>
        public void GetContactDetails()
        {
            var contactDetails = new Dictionary<string, List<ContactDetail>>();

            foreach (var group in GetContactUsJsonObject().Properties())
            {
                contactDetails[group.Name] = group.Value.ToObject<List<ContactDetail>>();
            }

            ContactUsDetails = contactDetails;
        }
    }
}
