using System;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount
{
    /// <summary>
    /// The values gathered by the create-goal screens, which the overview shows and sends to open
    /// the goal.
    /// </summary>
    public class ParameterCreatePurposeAccount
    {
        public string GoalName { get; set; }
        public GoalCategoryType GoalCategory { get; set; }
        public Money GoalAmount { get; set; }
        public DateTime GoalTargetDate { get; set; }

        /// <summary>
        /// The amount debited at each installment.
        /// </summary>
        public Money InstallmentAmount { get; set; }

        public ListItemAccount DebitAccount { get; set; }
        public InstallmentFrequencyType Frequency { get; set; }

        /// <summary>
        /// The day of the month debited, as sent to the bank ("1" to "31").
        /// </summary>
        public string DebitDay { get; set; }

        /// <summary>
        /// The weekday debited, for weekly installments.
        /// </summary>
        public string DebitWeekDay { get; set; }

        public int NumberOfDebits { get; set; }
        public DateTime NextInstallmentDate { get; set; }

        /// <summary>
        /// Whether the customer's identity details (KYC) are up to date with the bank.
        /// </summary>
        public bool IsKYCUptoDate { get; set; }
    }
}
