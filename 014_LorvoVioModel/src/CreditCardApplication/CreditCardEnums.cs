/*
 * Choices for card delivery and for how a card repayment is sized.
 */
namespace LorvoVio.Model.CreditCardApplication
{
    public enum DeliveryFilterType
    {
        DeliverByCourier,
        CollectFromBranch
    }


    public enum CreditCardPaymentOption
    {
        FixedAmount,


        Percentage,


        OutstandingBalance
    }
}
