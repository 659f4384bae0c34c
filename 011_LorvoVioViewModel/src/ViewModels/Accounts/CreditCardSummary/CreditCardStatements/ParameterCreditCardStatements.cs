using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements
{
    /// <summary>
    /// The card whose statements are shown, and whether the billed or the unbilled ones.
    /// </summary>
    public class ParameterCreditCardStatements
    {
        public AccountCreditCard AccountCreditCard { get; }
        public CreditCardStatementFlow Flow { get; }

        public ParameterCreditCardStatements(AccountCreditCard accountCreditCard, CreditCardStatementFlow flow)
        {
            AccountCreditCard = accountCreditCard;
            Flow = flow;
        }
    }
}
