using System.Collections.Generic;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing
{
    /// <summary>
    /// The cashiers of one status under its title.
    /// </summary>
    public class CashierGroup : List<ListItemCashier>
    {
        public string Title { get; }

        public CashierGroup(string title, IEnumerable<ListItemCashier> cashiers) : base(cashiers)
        {
            Title = title;
        }
    }
}
