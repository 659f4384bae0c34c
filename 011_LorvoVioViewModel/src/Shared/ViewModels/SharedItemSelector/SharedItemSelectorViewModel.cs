using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// Lets the customer choose one entry of a list, grouped or not, and search it by label when
    /// the caller allows; it closes with the chosen ListItem, or with null when closed without a
    /// choice.
    /// </summary>
    public class SharedItemSelectorViewModel : MvxViewModel<ParameterSharedItemSelector, ListItem>
    {
        private IEnumerable<object> _items;

        public ParameterSharedItemSelector Parameter { get; private set; }

        public string HeaderLabel => Parameter?.HeaderLabel;

        public bool IsGrouped => Parameter?.IsGrouped ?? false;

        /// <summary>
        /// The entries shown: all of them, or those the search leaves.
        /// </summary>
        public IEnumerable<object> Items { get => _items; private set => SetProperty(ref _items, value); }

        public ICommand CloseCommand { get; }

        public ICommand ItemSelectedCommand { get; }

        /// <summary>
        /// Null when the caller offers no search, which hides the search box.
        /// </summary>
        public ICommand SearchCommand { get; private set; }

        public SharedItemSelectorViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(this, navigationService);
            ItemSelectedCommand = new CommandItemSelected(this, navigationService);
        }

        public override void Prepare(ParameterSharedItemSelector parameter)
        {
            Parameter = parameter;
            Items = parameter.Items;
            SearchCommand = parameter.AllowSearch ? new CommandSearch(this) : null;
        }

        /// <summary>
        /// Keeps the entries whose label contains the text, whatever its case, and the groups that
        /// keep any; empty text shows every entry again.
        /// </summary>
        internal void Search(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                Items = Parameter.Items;
                return;
            }

            bool Matches(ListItem item) => item.Label?.IndexOf(text.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0;

            Items = IsGrouped
                ? Parameter.Items.Cast<GroupedListItem>().Select(group => new GroupedListItem(group.Name, group.Where(Matches))).Where(group => group.Count > 0).ToList<object>()
                : Parameter.Items.Cast<ListItem>().Where(Matches).ToList<object>();
        }
    }
}
