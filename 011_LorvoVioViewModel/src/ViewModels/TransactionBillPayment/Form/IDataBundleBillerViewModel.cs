/*
 * Contract for a data bundle biller form: it holds product information, an amount source, a data
 * bundle amount view model, reference input fields and a command for field taps.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Model.Payment.ProductInformation;
using LorvoVio.Presentation.Biller;
using LorvoVio.Presentation.InputForm;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    public interface IDataBundleBillerViewModel
    {
        IPaymentProductInformation PaymentProductInformation { get; set; }
        /// <summary>
        /// Amount is a method on ITransactionAmount, so the value can be worked out each time it is
        /// asked for.
        /// </summary>
        ITransactionAmount TransactionAmount { get; set; }
        BillerAmountDataBundleViewModel BillerAmountDataBundle { get; set; }
        IEnumerable<InputFormField> ReferenceFields { get; set; }
        ICommand InputFormFieldTappedCommand { get; set; }
    }
}
