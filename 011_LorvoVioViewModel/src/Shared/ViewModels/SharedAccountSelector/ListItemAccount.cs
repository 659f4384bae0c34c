using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector
{
    /// <summary>
    /// One account of the account selector; the account itself is read back from Account.
    /// </summary>
    public class ListItemAccount
    {
        public Account Account { get; }

        /// <summary>
        /// The masked number, as accounts are shown throughout the app.
        /// </summary>
        public string AccountNumber => Account.MaskedNumber;

        public string Description => Account.Description;

        /// <summary>
        /// The account card formats it; null when the balance is unknown.
        /// </summary>
        public Money AvailableBalance => Account.AvailableBalance;

        public ListItemAccount(Account account)
        {
            Account = account;
        }

        /// <summary>
        /// The description and masked number, e.g. "Current Account ****1234", as a summary row
        /// shows the account.
        /// </summary>
        public override string ToString() => $"{Description} {AccountNumber}";
    }
}
