/*
 * Loads the phone's contacts once in Initialize, turns each number into its own list item, and
 * sorts the items by name. Search rebuilds Contacts from that list whenever SearchText is set or
 * SearchCommand runs. The selection command closes the screen with the chosen number as its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.InputForm;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.Shared.ViewModels.ContactSelector
{
    /// <summary>
    /// The phone's contacts by the first letter of their names, one line for each number, which
    /// the search narrows; tapping one closes the screen with its number. Closed without a choice,
    /// it gives null.
    /// </summary>
    public class ContactsViewModel : MvxViewModel<InputFormField, string>
    {
        private readonly IMvxNavigationService _navigationService;
        /// <summary>
        /// Starts empty, so a Search before Initialize finishes gives an empty list and does not
        /// throw.
        /// </summary>
        private List<ListItemContact> _allContacts = new List<ListItemContact>();
        private List<ContactGroup> _contacts;
        private string _searchText;

        public List<ContactGroup> Contacts
        {
            get => _contacts;
            private set => SetProperty(ref _contacts, value);
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                // Search runs even when the value has not changed.
                SetProperty(ref _searchText, value);
                Search();
            }
        }

        public ICommand SearchCommand { get; }
        public ICommand ContactSelectedCommand { get; }

        public ContactsViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            SearchCommand = new CommandAction(parameter => Search());
            // A parameter that is not a ListItemContact closes the screen with null.
            ContactSelectedCommand = new CommandAction(parameter => _navigationService.Close(this, (parameter as ListItemContact)?.Number));
        }

        /// <summary>
        /// The field parameter is not used.
        /// </summary>
        public override void Prepare(InputFormField parameter)
        {
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // A contact with two phones, such as "Ana", gives two items, "Ana 0411…" and "Ana
            // 0422…".
            _allContacts = (await Xamarin.Essentials.Contacts.GetAllAsync())
                .SelectMany(contact => contact.Phones.Select(phone => new ListItemContact(contact.DisplayName, phone.PhoneNumber)))
                .OrderBy(contact => contact.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
            Search();
        }

        private void Search()
        {
            // A null or blank search becomes "". IndexOf with "" returns 0, so every contact
            // matches.
            var text = SearchText?.Trim() ?? string.Empty;
            // Because the names are sorted and GroupBy keeps the order in which keys first appear,
            // the groups come out in the same order. Names are grouped by their uppercased first
            // character.
            Contacts = _allContacts
                .Where(contact => contact.Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .GroupBy(contact => char.ToUpperInvariant(contact.Name.FirstOrDefault()).ToString())
                .Select(group => new ContactGroup(group.Key, group))
                .ToList();
        }

        private class CommandAction : CommandBaseSynchronous
        {
            private readonly Action<object> _action;

            public CommandAction(Action<object> action) : base("")
            {
                _action = action;
            }

            public override void ExecuteImplementation(object parameter)
            {
                _action(parameter);
            }
        }
    }

    /// <summary>
    /// One number of a contact; its name shows the number too, since a contact may have several.
    /// </summary>
    public class ListItemContact
    {
        public string Name { get; }
        public string Number { get; }

        public ListItemContact(string displayName, string number)
        {
            // The name includes the number, so a search for digits also finds contacts.
            Name = $"{displayName} {number}";
            Number = number;
        }
    }

    /// <summary>
    /// The contacts whose names start with the letter in Label.
    /// </summary>
    public class ContactGroup : List<ListItemContact>
    {
        public string Label { get; }

        public ContactGroup(string label, IEnumerable<ListItemContact> contacts) : base(contacts)
        {
            Label = label;
        }
    }
}
