/*
 * Search handler for the bill payment selector, which replaces the selector's visible items with
 * the search result. Given a term, it flattens every category into categorized billers and keeps
 * those whose name or category contains the term.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.SharedSelector;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    internal class OperationSearchRecipientCategories : OperationBaseSynchronous
    {
        public override void ExecuteImplementation(object parameter)
        {
            var viewModel = parameter as SharedSelectorViewModel;
            var keepItems = new List<object>();
            var allItems = Search(viewModel.SearchTerm, viewModel.OriginalItems);
            foreach (var item in allItems)
                keepItems.Add(item);

            viewModel.Items = keepItems;
        }

        private static IReadOnlyList<object> Search(string searchTerm, IReadOnlyList<object> sourceItems)
        {
            // A blank term restores the full original list, and a term searched over no items
            // gives an empty list.
            if (string.IsNullOrWhiteSpace(searchTerm))
                return sourceItems;
            if (sourceItems.IsNullOrEmpty())
                return new List<object>();

            // Items that are not categories are dropped from the results, so a biller listed at
            // the top level is never searched.
            return sourceItems.Where(x => x is ListItemCategory).Cast<ListItemCategory>()?.Where(category => category?.Payees != null)
                .SelectMany(category => category.Payees, (category, payee) => new ListItemCategorizedBiller(payee, category.Title)).Where(categorizedBiller => categorizedBiller.Matches(searchTerm))
                .Cast<object>().ToListNullSafe();
        }
    }
}
