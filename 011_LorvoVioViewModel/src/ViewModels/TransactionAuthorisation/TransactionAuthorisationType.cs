/*
 * Three authorisation kinds: Approval (the default zero value), Rejection and BillPayment.
 */
namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    public enum TransactionAuthorisationType
    {
        Approval, Rejection, BillPayment
    }
}
