using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.PresentmentData;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient
{
    /// <summary>
    /// Once the recipient is chosen: a biller that presented a bill shows it first, any other
    /// goes straight to the payment form.
    /// </summary>
    internal static class PaymentFormSelection
    {
        public static async Task Perform(IMvxNavigationService navigationService, Model.Payment.Payment payment)
        {
            var payee = payment.GetRecipient<RecipientDetailed>().Payee;
            var parameter = new ParameterBillPayment(payment, payee.Name);

            if (payee is PayeePresentment payeePresentment && !payeePresentment.IsDataBundleBiller)
            {
                await navigationService.Navigate<PresentmentDataViewModel, ParameterBillPayment>(parameter);
            }
            else
            {
                await navigationService.Navigate<Form.FormViewModel, ParameterBillPayment>(parameter);
            }
        }
    }
}
