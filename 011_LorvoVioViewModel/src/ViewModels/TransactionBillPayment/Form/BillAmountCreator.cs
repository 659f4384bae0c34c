using System.Globalization;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Shared;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form
{
    /// <summary>
    /// Supplies the typed amount of a bill payment, for every biller but a data bundle biller,
    /// whose price comes from the chosen package instead.
    /// </summary>
    public class BillAmountCreator : ITransactionAmount
    {
        /// <summary>
        /// Null for a data bundle biller. Its currency follows the chosen account.
        /// </summary>
        public BillerAmountViewModel BillerAmountViewModel { get; private set; }

        /// <summary>
        /// Adds the required, positive amount field to the form and makes this the view model's
        /// amount; such a payment carries no product information of its own.
        /// </summary>
        public void Create(IDataBundleBillerViewModel viewModel, Obsato.DotNetStandard.ViewModel.Input.Form form, Model.Payment.Payment payment)
        {
            var payeePresentment = payment.GetRecipient<RecipientDetailed>()?.Payee as PayeePresentment;
            if (payeePresentment != null && payeePresentment.IsDataBundleBiller)
            {
                return;
            }

            var amountField = FormFieldGenerator.GenerateAmountFormField();
            amountField.Label = Resources.FormAmountLabel;
            form.AddField(amountField);

            BillerAmountViewModel = new BillerAmountViewModel(amountField, payment.SelectedFromAccount?.CurrencyCode ?? CurrencyCode.Unknown, false);

            viewModel.PaymentProductInformation = null;
            viewModel.TransactionAmount = this;
        }

        /// <summary>
        /// The typed amount in the chosen account's currency; valid once the form validates.
        /// </summary>
        public Money Amount()
        {
            return new Money(BillerAmountViewModel.CurrencyCode, decimal.Parse(BillerAmountViewModel.FormFieldAmount.GetValueAsString(), CultureInfo.CurrentCulture));
        }
    }
}
