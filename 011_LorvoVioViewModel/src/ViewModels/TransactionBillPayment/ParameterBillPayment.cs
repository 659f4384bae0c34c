using System.Collections.Generic;
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment
{
    /// <summary>
    /// Carries one bill payment from the form to the review and success screens.
    /// </summary>
    public class ParameterBillPayment
    {
        public Model.Payment.Payment Payment { get; }

        /// <summary>
        /// The title of the payment screens, e.g. the kind of bill being paid.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The rows the review screen lists, filled by the form when it continues.
        /// </summary>
        public List<ListItemTransactionDetail> ListItemTransactionDetailReview { get; } = new List<ListItemTransactionDetail>();

        public ParameterBillPayment(Model.Payment.Payment payment, string title)
        {
            Payment = payment;
            Title = title;
        }
    }
}
