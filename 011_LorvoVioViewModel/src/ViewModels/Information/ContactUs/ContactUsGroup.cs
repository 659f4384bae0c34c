using System.Collections.Generic;
using LorvoVio.Model.ContactUs;

namespace LorvoVio.ViewModel.ViewModels.Information.ContactUs
{
    /// <summary>
    /// One group of contacts under its header; the first group is marked.
    /// </summary>
    public class ContactUsGroup : List<ContactDetail>
    {
        public ContactUsGroup(string header, bool isFirst, IEnumerable<ContactDetail> contacts) : base(contacts)
        {
            Header = header;
            IsFirst = isFirst;
        }

        public string Header { get; }

        public bool IsFirst { get; }
    }
}
