using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient
{
    /// <summary>
    /// Loads the saved biller that was tapped (and, for a biller that presents bills, its bill for
    /// the saved reference), then the payment goes on.
    /// </summary>
    public class CommandRecipientSelected : CommandBaseActivityIndicatorAsync
    {
        private readonly RecipientViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandRecipientSelected(RecipientViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if ((parameter as ListItemRecipient)?.Tag is Model.Recipient recipient)
            {
                var payment = _viewModel.Payment;
                await payment.SelectRecipient(recipient, RecipientType.BillPayment_Existing);

                if (payment.GetRecipient<RecipientDetailed>()?.Payee is PayeePresentment)
                {
                    await payment.QueryBillerForPaymentDetails();
                }

                await PaymentFormSelection.Perform(_navigationService, payment);
            }
        }
    }
}
