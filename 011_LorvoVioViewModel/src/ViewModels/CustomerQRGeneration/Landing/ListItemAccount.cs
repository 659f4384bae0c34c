using System.Collections.Generic;

namespace LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing
{
    /// <summary>
    /// An account that can pay with a QR code, with its code once it has one (IsQRRegistered).
    /// </summary>
    public class ListItemAccount
    {
        public string Description { get; set; }
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string QRCode { get; set; }
        public bool IsQRRegistered { get; set; }
    }

    /// <summary>
    /// The accounts of the landing under one heading.
    /// </summary>
    public class AccountGroup : List<ListItemAccount>
    {
        public AccountGroup(string title, IEnumerable<ListItemAccount> accounts) : base(accounts)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
