/*
 * A category row whose caption previews the billers in it.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    public class ListItemCategory
    {
        public string Title { get; }

        public string Caption { get; }

        internal IEnumerable<Payee> Payees { get; }

        public ListItemCategory(string category, IEnumerable<Payee> payees)
        {
            Title = category;
            Payees = payees;
            Caption = SummarizePayees();
        }

        /// <summary>
        /// Joins the first three payee names and appends an ellipsis, for example "A, B, C...". The
        /// ellipsis is added even when there are fewer names, and no payees give an empty caption.
        /// </summary>
        private string SummarizePayees()
        {
            string caption = "";
            var payees = Payees?.Take(3)?.Select(x => x.Name)?.ToList();
            if (payees != null && payees.Count > 0)
                caption = payees.Aggregate((string arg1, string arg2) => $"{arg1}, {arg2}") + "...";

            return caption;
        }
    }
}
