/*
 * Handles a pick in the top-level bill payment selector. A category opens a second selector of its
 * billers, each labelled with the category title. A biller found through search opens the new
 * biller form directly, with its payee stored on the shared parameter.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.SharedSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    internal class CommandCategorySelected : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ParameterNewRecipientBillPayment _parameter;

        internal CommandCategorySelected(IMvxNavigationService navigationService, ParameterNewRecipientBillPayment parameter) :
            base("") => (_navigationService, _parameter) = (navigationService, parameter);

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ListItemCategory category)
            {
                // Through the null-conditional chain, a category with null Payees yields a null
                // list rather than an empty one.
                var categorizedPayees = (category.Payees?.Select(payee => new ListItemCategorizedBiller(payee, category.Title)))?.Cast<object>()?.ToList();
                var parameterSharedSelector = new ParameterSharedSelector
                {
                    PageTitle = category.Title,
                    Items = categorizedPayees,
                    ItemSelectedCommand = new CommandCategorizedBillerSelected(_navigationService, _parameter)
                };
                await _navigationService.Navigate<SharedSelectorViewModel, ParameterSharedSelector>(parameterSharedSelector);
            }
            else if (parameter is ListItemCategorizedBiller categorizedBiller)
            {
                _parameter.Payee = categorizedBiller.Payee;
                await _navigationService.Navigate<BillPaymentBillerNewViewModel, ParameterNewRecipientBillPayment>(_parameter);
            }
        }
    }
}
