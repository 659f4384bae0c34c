/*
 * Runs when a biller is picked inside a category list. It stores the biller's payee on the shared
 * parameter and opens the new biller form with it. Because the parameter object is shared, the
 * form's Prepare sees the selected payee. Other parameter types do nothing.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment
{
    internal class CommandCategorizedBillerSelected : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ParameterNewRecipientBillPayment _parameter;

        internal CommandCategorizedBillerSelected(IMvxNavigationService navigationService, ParameterNewRecipientBillPayment parameter) :
            base("") => (_navigationService, _parameter) = (navigationService, parameter);

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ListItemCategorizedBiller categorizedBiller)
            {
                _parameter.Payee = categorizedBiller.Payee;
                await _navigationService.Navigate<BillPaymentBillerNewViewModel, ParameterNewRecipientBillPayment>(_parameter);
            }
        }
    }
}
