using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient
{
    /// <summary>
    /// Starts a payment to a biller that is not saved: loads the billers the bank offers and opens
    /// their categories, from which the new biller screen is reached.
    /// </summary>
    public class CommandNewBiller : CommandBaseActivityIndicatorAsync
    {
        private readonly RecipientViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandNewBiller(RecipientViewModel viewModel, IMvxNavigationService navigationService) : base(Resources.RecipientNewBillerCommandLabel)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var payment = _viewModel.Payment;
            await payment.SelectRecipient(RecipientType.BillPayment_OnceOff);

            // One category per biller category, in the order the bank lists its billers.
            var categories = payment.Payees
                .GroupBy(payee => payee.Category)
                .Select(group => (object)new ListItemCategory(group.Key, group.ToList()))
                .ToList();

            var parameterNewRecipient = new ParameterNewRecipientBillPayment(payment.OwnMobileNumber, categories, ContainingFlow.OnceOff,
                new CommandContinueForNewBiller(payment, _navigationService));
            await BillerSelection.Perform(_navigationService, parameterNewRecipient, Resources.BillerSelectionPageTitle);
        }
    }
}
