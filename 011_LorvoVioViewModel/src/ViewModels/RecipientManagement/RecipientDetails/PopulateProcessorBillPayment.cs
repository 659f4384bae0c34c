/*
 * Fills the details for bill payment recipients from the model's bill payment data: the reference
 * number and biller name in the account area, plus one biller type row.
 */
using System.Linq;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorBillPayment : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorBillPayment(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void InitializeTransactionDetails()
        {
            // LastOrDefault picks the final reference, so for references A then B the account
            // shows B. With no references, ?. leaves the account value null.
            ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.BillPayment.ReferenceNumbers.LastOrDefault()?.ReferenceNumber;
            ViewModel.Account.DetailsLine1 = ViewModel.Parameter.RecipientManagement.BillPayment.BillerName;
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsBillerTypeLabel, ViewModel.Parameter.RecipientManagement.BillPayment.BillerType));
        }
    }
}
