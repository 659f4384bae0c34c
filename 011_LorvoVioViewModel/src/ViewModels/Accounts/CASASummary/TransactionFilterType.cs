/*
 * Transaction list filter choices: All (the default zero value), Inward or Outward.
 */
namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    public enum TransactionFilterType
    {        
        All,
        Inward,
        Outward
    }
}
