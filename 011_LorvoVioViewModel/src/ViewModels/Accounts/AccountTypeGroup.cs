using System.Collections.Generic;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// The accounts of one kind on the accounts screen, under their heading.
    /// </summary>
    public class AccountTypeGroup : List<ListItemAccount>
    {
        public string Header { get; }

        /// <summary>
        /// The first group's heading carries the balance visibility toggle.
        /// </summary>
        public bool IsFirstGroup { get; set; }

        public AccountTypeGroup(string header)
        {
            Header = header;
        }
    }
}
