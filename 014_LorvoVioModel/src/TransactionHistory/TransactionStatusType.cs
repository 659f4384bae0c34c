/*
 * Transaction states, each paired with its status string through a Description attribute; values
 * run implicitly from 0.
 */
using System.ComponentModel;

namespace LorvoVio.Model.TransactionHistory
{
    public enum TransactionStatusType
    {
        /// <summary>
        /// Completed and Success, like Failed and Failure, are distinct members with distinct
        /// values and strings.
        /// </summary>
        [Description("Completed")]
        Completed,


        [Description("Success")]
        Success,


        [Description("Failed")]
        Failed,


        [Description("Failure")]
        Failure,


        [Description("Expired")]
        Expired,


        [Description("Rejected")]
        Rejected,


        /// <summary>
        /// InProgress and InProcess are separate members whose strings differ in wording and
        /// separator, IN-PROGRESS against IN_PROCESS, so neither matches the other.
        /// </summary>
        [Description("IN-PROGRESS")]
        InProgress,


        [Description("IN_PROCESS")]
        InProcess,


        [Description("MANUAL_RECONCILIATION_REQUIRED")]
        ManualReconciliationRequired,


        [Description("PROCESSED")]
        Processed,


        [Description("MANUALLY_AUTHORIZED")]
        ManuallyAuthorized,


        [Description("VOIDED")]
        Voided,


        [Description("PENDING")]
        Pending,


        [Description("PENDING_CANCELLATION")]
        PendingCancellation,


        [Description("NOT_SUCCESSFUL")]
        NotSuccessful,


        [Description("PARTIAL_SUCCESS")]
        PartialSuccess
    }
}
