/*
 * Counts ApprNeeded and ApprDone as ints beside a TransactionApproval list; no code here keeps the
 * counts and the list length in step, and both date and initiator are strings.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class TransactionApprovalPlan
    {
        public List<TransactionApproval> ApprovalPlanList { get; set; }

        public int ApprNeeded { get; set; }

        public int ApprDone { get; set; }

        public string InitiatedDate { get; set; }

        public string InitiatedBy { get; set; }
    }
}
