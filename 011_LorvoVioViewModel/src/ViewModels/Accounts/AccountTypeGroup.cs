using System.Collections.Generic;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// The accounts of one kind on the accounts screen, under their heading.
    /// </summary>
    public class AccountTypeGroup : List<ListItemAccount>
    {
        public string Header { get; }

        public AccountTypeGroup(string header)
        {
            Header = header;
        }
    }
}
