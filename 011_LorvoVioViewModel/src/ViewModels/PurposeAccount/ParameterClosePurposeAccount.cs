using LorvoVio.Model.PurposeAccount;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount
{
    /// <summary>
    /// Carries a goal to the closing screen (its account, its status and the debit account the
    /// funds can go back to), and the payout choice on to the success screen.
    /// </summary>
    public class ParameterClosePurposeAccount
    {
        /// <summary>
        /// Whether the funds go back to the debit account by instant transfer.
        /// </summary>
        public bool IsTransferToDebitAccount { get; }

        public string GoalAccountNumber { get; set; }
        public PurposeAccountStatusType GoalStatus { get; set; }
        public string DebitAccountName { get; set; }
        public string DebitAccountNumber { get; set; }

        public ParameterClosePurposeAccount(bool useInstantTransfer)
        {
            IsTransferToDebitAccount = useInstantTransfer;
        }
    }
}
