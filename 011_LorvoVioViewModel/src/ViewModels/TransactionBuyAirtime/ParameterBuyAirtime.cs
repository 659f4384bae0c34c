/*
 * Carries the payment and form title into the airtime purchase flow, along with a review list of
 * transaction detail items that starts empty and is filled by code in the same assembly.
 */
using System.Collections.Generic;
using LorvoVio.Model.Payment;
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime
{
    public class ParameterBuyAirtime
    {
        public Payment Payment { get; private set; }

        public string FormTitle { get; }

        internal List<ListItemTransactionDetail> ListItemTransactionDetailReview { get; }

        public ParameterBuyAirtime(Payment payment, string formTitle)
        {
            Payment = payment;
            FormTitle = formTitle;
            ListItemTransactionDetailReview = new List<ListItemTransactionDetail>();
        }
    }
}
