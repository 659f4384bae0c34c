/*
 * Finds one contact entry by group key and type; the contact data comes as a JObject from a named
 * resource path.
 */
using System.Collections.Generic;
using LorvoVio.Model.Internals;
using Newtonsoft.Json.Linq;

namespace LorvoVio.Model.ContactUs
{
    public partial class ContactList
    {
        public Dictionary<string, List<ContactDetail>> ContactUsDetails { get; private set; }


        public ContactDetail GetContactDetailsFor(string key, string type)
        {
            // Uses a new ContactList, so this instance's own ContactUsDetails is neither filled
            // nor read here.
            var contact = new ContactList();
            contact.GetContactDetails();

            if (contact.ContactUsDetails.TryGetValue(key, out var item))
            {
                foreach (var digitalContact in item)
                {
                    // The first exact, case-sensitive Type match wins; if none matches, the method
                    // falls through to null.
                    if (digitalContact.Type.Equals(type))
                        return digitalContact;
                }
            }
            return null;
        }


        private JObject GetContactUsJsonObject()
        {
            const string path = "LorvoVio.Model.ContactUs.ContactUs.json";

            return AssemblyResources.GetObjectFromResourcePath<JObject>(path);
        }
    }
}
