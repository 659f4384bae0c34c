using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector
{
    /// <summary>
    /// An account as the card and account selector lists it.
    /// </summary>
    public class ListItemAccount : SharedAccountSelector.ListItemAccount
    {
        public ListItemAccount(Account account) : base(account)
        {
        }
    }
}
