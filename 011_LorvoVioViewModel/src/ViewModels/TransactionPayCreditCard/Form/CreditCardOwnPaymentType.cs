/*
 * Four ways to pay your own credit card, with OwnAmount as the default.
 */
namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form
{
    public enum CreditCardOwnPaymentType
    {
        OwnAmount, MinimumAmount, OutstandingBalance, UnpaidBalance
    }
}
