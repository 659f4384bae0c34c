/*
 * Cashier states; None is the default zero value, and upper-case members such as ACTIVE are
 * separate values from Active.
 */
namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing
{
    public enum CashierStatus
    {
        None,
        Active,
        Inactive,
        Locked,
        Pend_Auth,
        ACTIVE,
        INACTIVE,
        BLOCKED,
        FORCELOGOUT
    }
}
