/*
 * Fills airtime recipients like bill payments, showing the last reference number and the biller
 * name. It adds no detail rows, so the transaction list stays empty.
 */
using System.Linq;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorPurchaseAirtime : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorPurchaseAirtime(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void InitializeTransactionDetails()
        {
            ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.BillPayment.ReferenceNumbers.LastOrDefault()?.ReferenceNumber;
            ViewModel.Account.DetailsLine1 = ViewModel.Parameter.RecipientManagement.BillPayment.BillerName;
        }
    }
}
