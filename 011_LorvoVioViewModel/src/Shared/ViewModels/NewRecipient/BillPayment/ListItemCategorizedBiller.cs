/*
 * A biller row that shows the payee's name with its category as the caption. Lowercase copies are
 * built once so that search matching is case-insensitive, and a null title or caption becomes
 * empty text.
 */
using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class ListItemCategorizedBiller
    {
        private readonly string _lowercaseTitle;
        private readonly string _lowercaseCaption;

        public string Title { get; }

        public string Caption { get; }

        public Payee Payee { get; }

        public ListItemCategorizedBiller(Payee payee, string categoryName)
        {
            Title = payee.Name;
            Caption = categoryName;
            Payee = payee;
            _lowercaseTitle = Title?.ToLowerInvariant() ?? "";
            _lowercaseCaption = Caption?.ToLowerInvariant() ?? "";
        }

        /// <summary>
        /// A blank term matches nothing. For example, "ELEC" matches a caption of "Electricity".
        /// </summary>
        public bool Matches(string searchTerm)
        {
            if (string.IsNullOrWhiteSpace(searchTerm))
                return false;
            searchTerm = searchTerm.ToLowerInvariant();
            return _lowercaseTitle.Contains(searchTerm) || _lowercaseCaption.Contains(searchTerm);
        }
    }
}
