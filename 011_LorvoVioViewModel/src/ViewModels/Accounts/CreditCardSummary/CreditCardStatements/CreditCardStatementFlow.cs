/*
 * Chooses between billed and unbilled credit card statements, with Billed as the default.
 */
namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements
{
    public enum CreditCardStatementFlow
    {
        Billed,
        Unbilled
    }
}
