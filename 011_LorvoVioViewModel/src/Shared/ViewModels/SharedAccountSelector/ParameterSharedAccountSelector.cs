using System.Collections.Generic;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector
{
    /// <summary>
    /// The accounts the account selector offers; it closes with the chosen ListItemAccount, or
    /// null when dismissed.
    /// </summary>
    public class ParameterSharedAccountSelector
    {
        public List<ListItemAccount> Accounts { get; set; }
    }
}
