using System;
using LorvoVio.Model.PurposeAccount;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList
{
    /// <summary>
    /// One goal card of the goals list: its name, category, status, saved amount against its
    /// target and the date it is due.
    /// </summary>
    public class ListItemPurposeAccount
    {
        public PurposeAccountDetails PurposeAccount { get; }
        public string AccountName => PurposeAccount.Name;
        public GoalCategoryType Category => PurposeAccount.Category;
        public PurposeAccountStatusType AccountStatus => PurposeAccount.Status;
        public Money CurrentBalance => PurposeAccount.CurrentBalance;
        public Money TotalSIAmount => PurposeAccount.TotalSiAmount;
        public string DueDate => PurposeAccount.DueDate;

        /// <summary>
        /// The part of the target saved, e.g. 0.25 for a quarter.
        /// </summary>
        public double AccountProgress => CurrentBalance == null || TotalSIAmount == null || TotalSIAmount.Amount <= 0
            ? 0d
            : (double)Math.Round(CurrentBalance.Amount / TotalSIAmount.Amount, 2);

        public ListItemPurposeAccount(PurposeAccountDetails purposeAccount)
        {
            PurposeAccount = purposeAccount;
        }
    }
}
