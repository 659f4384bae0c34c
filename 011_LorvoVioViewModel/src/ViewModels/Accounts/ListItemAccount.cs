using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.PurposeAccount;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// One card of the accounts screen: an account, a credit card offer or the savings goals, with
    /// the balance the card shows and what kind of balance it is.
    /// </summary>
    public class ListItemAccount
    {
        /// <summary>
        /// The account the card shows; null for an offer and for the goals.
        /// </summary>
        public Account Account { get; }

        public CreditCardOffer CreditCardOffer { get; }

        public PurposeAccountSummary PurposeAccountSummary { get; }

        public string Name { get; }

        public string MaskedNumber { get; }

        public Money Balance { get; }

        public string BalanceType { get; }

        public string Notification { get; }

        /// <summary>
        /// The card's position across all groups, set once the groups are built.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Current and savings accounts and term deposits show what is available, cards what is
        /// still available to spend, and loans what is outstanding.
        /// </summary>
        public ListItemAccount(Account account)
        {
            Account = account;
            Name = account.Description;
            MaskedNumber = account.MaskedNumber;
            BalanceType = Resources.AccountsBalanceTypeAvailable;

            switch (account)
            {
                case AccountTransactional accountTransactional:
                    Balance = accountTransactional.AvailableBalance;
                    break;
                case AccountCreditCard accountCreditCard:
                    Balance = accountCreditCard.AvailableCreditLimit;
                    break;
                case AccountTermDeposit accountTermDeposit:
                    Balance = accountTermDeposit.PrincipalBalance;
                    break;
                case AccountLoan accountLoan:
                    Balance = accountLoan.Amount;
                    BalanceType = Resources.AccountsBalanceTypeOutstanding;
                    break;
                default:
                    Balance = account.AvailableBalance;
                    break;
            }
        }

        /// <summary>
        /// An offer shows its limit; once applied for, it waits for the bank's approval.
        /// </summary>
        public ListItemAccount(CreditCardOffer creditCardOffer)
        {
            CreditCardOffer = creditCardOffer;
            Name = creditCardOffer.ProductName ?? creditCardOffer.Description;
            Balance = creditCardOffer.OfferLimit ?? creditCardOffer.AvailableBalance;
            BalanceType = creditCardOffer.IsOfferSubmitted
                ? Resources.CreditCardApplicationAccountsBalanceTypePendingApproval
                : Resources.CreditCardApplicationAccountsBalanceTypeCreditCardOffer;
        }

        /// <summary>
        /// All the goals make one card with their total saved.
        /// </summary>
        public ListItemAccount(PurposeAccountSummary purposeAccountSummary)
        {
            PurposeAccountSummary = purposeAccountSummary;
            Name = Resources.PurposeAccountName;
            Balance = purposeAccountSummary.TotalSaved;
            BalanceType = Resources.BalanceTypeTotalSaved;
        }
    }
}
