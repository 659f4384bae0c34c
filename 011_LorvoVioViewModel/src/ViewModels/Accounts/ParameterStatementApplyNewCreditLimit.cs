/*
 * Carries the credit card for a statement credit-limit request, together with the new limit to
 * apply.
 */
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    public class ParameterStatementApplyNewCreditLimit
    {
        /// <summary>
        /// This is set only in the constructor, while the caller assigns NewCreditLimit later.
        /// </summary>
        internal AccountCreditCard AccountCreditCard { get; }
        public Money NewCreditLimit { get; set; }

        public ParameterStatementApplyNewCreditLimit(AccountCreditCard accountCreditCard)
        {
            AccountCreditCard = accountCreditCard;
        }
    }
}
