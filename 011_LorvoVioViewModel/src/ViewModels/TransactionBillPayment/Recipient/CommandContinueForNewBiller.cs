using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient
{
    /// <summary>
    /// Continuation passed to the new biller screen: the biller and references entered there
    /// become the payment's recipient (a biller that presents bills is asked for the bill), kept
    /// under its nickname when the customer saves it, then the payment goes on.
    /// </summary>
    public class CommandContinueForNewBiller : CommandBaseActivityIndicatorAsync
    {
        private readonly Model.Payment.Payment _payment;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinueForNewBiller(Model.Payment.Payment payment, IMvxNavigationService navigationService)
        {
            _payment = payment;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ParameterNewRecipientBillPayment newBiller)
            {
                var name = newBiller.MustSaveRecipient ? newBiller.Name : newBiller.Payee.Name;
                await _payment.SetNewRecipient(new RecipientDetailedNew(name, newBiller.Payee.ReferenceValues, newBiller.Payee,
                    newBiller.MustSaveRecipient, newBiller.BeneficiaryName));
                await PaymentFormSelection.Perform(_navigationService, _payment);
            }
        }
    }
}
