using System;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements
{
    /// <summary>
    /// One transaction of a statement: a payment to the card is a credit, a purchase a debit.
    /// </summary>
    public class ListItemCreditCardTransaction
    {
        public DateTime? TransactionDate { get; }
        public string ReferenceNumber { get; }
        public string Description { get; }
        public Money Amount { get; }
        public bool IsCredit { get; }

        public ListItemCreditCardTransaction(AccountActivityCreditCard activity)
        {
            TransactionDate = activity.TransactionDate;
            ReferenceNumber = activity.ReferenceNumber;
            Description = activity.Description;
            IsCredit = activity.CreditAmount != null;
            Amount = activity.CreditAmount ?? activity.DebitAmount;
        }
    }
}
