using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing
{
    /// <summary>
    /// A cashier in the list: its number in its group, its username and its status.
    /// </summary>
    public class ListItemCashier
    {
        public int Index { get; }
        public string UserName => Cashier.LoginName;
        public CashierStatus Status { get; }
        public CashierDetail Cashier { get; }

        public ListItemCashier(int index, CashierDetail cashier)
        {
            Index = index;
            Cashier = cashier;
            Status = Parse(cashier.Status);
        }

        /// <summary>
        /// The gateway's status names are the enum's upper-case members; any other is None.
        /// </summary>
        public static CashierStatus Parse(string status)
        {
            return Enum.TryParse(status, out CashierStatus cashierStatus) ? cashierStatus : CashierStatus.None;
        }
    }
}
