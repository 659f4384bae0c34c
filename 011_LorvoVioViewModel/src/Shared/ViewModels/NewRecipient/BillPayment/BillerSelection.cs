/*
 * Opens the shared selector listing the parameter's payee entries. Picking a category drills down
 * into it, and search matches billers inside categories. The same parameter object is passed on,
 * so later screens record the chosen payee on it.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.SharedSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    internal static class BillerSelection
    {
        public static async Task Perform(IMvxNavigationService navigationService, ParameterNewRecipientBillPayment parameter,
            string pageTitle, string headerText = null)
        {
            var parameterSharedSelector = new ParameterSharedSelector
            {
                Items = parameter.Payees,
                PageTitle = pageTitle,
                HeaderText = headerText,
                ItemSelectedCommand = new CommandCategorySelected(navigationService, parameter),
                SearchItemsOperation = new OperationSearchRecipientCategories()
            };
            await navigationService.Navigate<SharedSelectorViewModel, ParameterSharedSelector>(parameterSharedSelector);
        }
    }
}
