using System;
using System.Collections.Generic;
using LorvoVio.Model.TransactionAuthorisation;
using Obsato.DotNetStandard.DataTypes;
using TransactionAuthorisationResources = LorvoVio.ViewModel.ViewModels.TransactionAuthorisation.Resources;

namespace LorvoVio.ViewModel.ViewModels.Messages
{
    /// <summary>
    /// A payment waiting for approval, as its message shows it. A cashier profile waiting for
    /// approval carries no amount, and its name shows in the amount's place.
    /// </summary>
    public class ListItemMessage
    {
        public Transaction Transaction { get; }
        public Money Amount => Transaction.Amount;
        public string BeneficiaryName => Transaction.BeneficiaryName;
        public string Note => Transaction.Note;
        public DateTime? TimeStamp => Transaction.TimeStamp;
        public bool IsCashierProfile => Transaction.Amount == null;
        public string CashierProfileName => Transaction.BeneficiaryName;

        /// <summary>
        /// The approvals given of those needed, e.g. "1 of 2 approvals".
        /// </summary>
        public string ApprovalStatus => string.Format(TransactionAuthorisationResources.ApprovalStatusText, Transaction.ApprovalsDone, Transaction.ApprovalsNeeded);

        public ListItemMessage(Transaction transaction)
        {
            Transaction = transaction;
        }
    }

    /// <summary>
    /// The messages of one day, under its date.
    /// </summary>
    public class ListItemMessageGroup : List<ListItemMessage>
    {
        public string Header { get; }

        public ListItemMessageGroup(DateTime? day, IEnumerable<ListItemMessage> messages) : base(messages)
        {
            Header = day.HasValue ? CultureAwareFormatter.FormatDate(day.Value) : string.Empty;
        }
    }
}
