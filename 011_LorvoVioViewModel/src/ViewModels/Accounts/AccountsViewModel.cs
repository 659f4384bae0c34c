using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// The accounts tab of the landing, which closing a flow returns to (009's page presenter pops
    /// back to it). Its accounts, balances and shortcuts come with the landing.
    /// </summary>
    public class AccountsViewModel : MvxViewModel
    {
    }
}
