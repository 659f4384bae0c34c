/*
 * Converts gateway authorisation DTOs into approval model objects.
 * TransactionApprovalPlan.FromResponse builds the plan and hands its list of approvals to
 * TransactionApproval.PopulateFromResponse, which maps each entry in order. Dates are parsed
 * through GatewayDataConversionsToModel with the pattern "dd/MM/yyyy HH:mm:ss" into nullable
 * DateTime values.
 */
using LorvoVio.Model.Internals;
using System;
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model
{
    public class TransactionApproval
    {
        public string ActionBy { get; private set; }

        public DateTime? ActionDate { get; private set; }

        public string Status { get; private set; }

        public string Comment { get; private set; }

        public string AuthorizerName { get; private set; }

        public static List<TransactionApproval> PopulateFromResponse(IEnumerable<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation.TransactionApproval> response)
        {
            // Preserves the input order; a null sequence makes Select throw ArgumentNullException.
            return response.Select(PopulateFromResponse).ToList();
        }

        private static TransactionApproval PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation.TransactionApproval response)
        {
            var model = new TransactionApproval();
            model.PopulateFromResponseHelper(response);
            return model;
        }

        private void PopulateFromResponseHelper(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation.TransactionApproval response)
        {
            ActionBy = response.ActionBy;
            // Expects day-first text with a 24-hour time; the property name is passed so the
            // conversion can report which field it was parsing.
            ActionDate = GatewayDataConversionsToModel.DateTime(nameof(ActionDate), response.ActionDate, format: "dd/MM/yyyy HH:mm:ss");
            Status = response.Status;
            Comment = response.Comment;
            AuthorizerName = response.AuthorizerName;
        }
    }

    public class TransactionApprovalPlan
    {
        public List<TransactionApproval> Approvals { get; private set; }

        public int ApprovalsNeeded { get; private set; }

        public int ApprovalsDone { get; private set; }

        public DateTime? InitiatedDate { get; private set; }

        public string InitiatedBy { get; private set; }

        public static TransactionApprovalPlan FromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionApprovalPlan response)
        {
            var model = new TransactionApprovalPlan();
            model.PopulateFromResponse(response);
            return model;
        }

        private void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionApprovalPlan response)
        {
            // A null response leaves every property at its default: Approvals null and both counts
            // zero.
            if (response == null)
            {
                return;
            }

            // The approval list is mapped with the list overload, so ApprovalPlanList must not be
            // null.
            Approvals = TransactionApproval.PopulateFromResponse(response.ApprovalPlanList);
            ApprovalsNeeded = response.ApprNeeded;
            ApprovalsDone = response.ApprDone;
            InitiatedDate = GatewayDataConversionsToModel.DateTime(nameof(InitiatedDate), response.InitiatedDate, format: "dd/MM/yyyy HH:mm:ss");
            InitiatedBy = response.InitiatedBy;
        }
    }
}
