/*
 * Holds the details of one transaction awaiting authorisation and sends the approve or reject
 * decision for it to the gateway. FromResponse builds an instance from the detail response. The
 * two action methods then name the transaction by the ReferenceNumber set there, so they only
 * address a real transaction on an instance built that way. Both actions resolve the authorisation
 * service from the gateway client's container on each call.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;
using LorvoVio.Model.Internals;
using System;
using System.Threading.Tasks;
using Client = Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using MoneyModel = Obsato.DotNetStandard.DataTypes.Money;

namespace LorvoVio.Model.TransactionAuthorisation
{
    public class TransactionAuthorisation
    {
        public MoneyModel Amount { get; private set; }
        public TransactionApprovalPlan TransactionApprovalPlan { get; private set; }
        public Account FromAccount { get; private set; }
        public string BeneficiaryName { get; private set; }
        public string BeneficiaryAccountNumber { get; private set; }
        public string ReferenceNumber { get; private set; }
        public string TransactionType { get; private set; }
        public string PayDescription { get; private set; }
        public DateTime? InitiatedDate { get; private set; }
        public string Status { get; private set; }
        public string BeneficiaryReference { get; private set; }
        public string InitiatedBy { get; private set; }
        public bool CanApprove { get; private set; }

        /// <summary>
        /// A cashier profile waiting for approval carries no amount; its page shows the profile
        /// (its type) in the amount's place.
        /// </summary>
        public bool ShouldCashierProfile => Amount == null;
        /// <summary>
        /// Gives the transaction type as the text to show in the amount's place when
        /// ShouldCashierProfile is true.
        /// </summary>
        public string ProfileText => TransactionType;

        public static TransactionAuthorisation FromResponse(Client.RequestResponseDto.TransactionAuthorisation.TransactionAuthorisationDetailResponse response)
        {
            var transactionAuthorisation = new TransactionAuthorisation();
            transactionAuthorisation.PopulateFromResponse(response);
            return transactionAuthorisation;
        }

        /// <summary>
        /// Sends an approve action with an empty note; the service's return value is awaited but
        /// not read.
        /// </summary>
        public async Task ApproveTransactionAuthorisation()
        {
            var request = new TransactionAuthorisationActionRequest
            (
                ReferenceNumber,
                "approve",
                "",
                false
            );

            await Client.StateGatewayClient.DependencyContainer.Resolve<Client.Services.ITransactionAuthorisationService>()
                .TransactionAuthorisationAction(request);
        }

        /// <summary>
        /// Uses the same request shape as approval, but with the reject action and the caller's
        /// note as the third argument.
        /// </summary>
        public async Task RejectTransactionAuthorisation(string rejectionNote)
        {
            var request = new TransactionAuthorisationActionRequest
            (
                ReferenceNumber,
                "reject",
                rejectionNote,
                false
            );

            await Client.StateGatewayClient.DependencyContainer.Resolve<Client.Services.ITransactionAuthorisationService>()
                .TransactionAuthorisationAction(request);
        }

        private void PopulateFromResponse(Client.RequestResponseDto.TransactionAuthorisation.TransactionAuthorisationDetailResponse response)
        {
            // If this conversion gives null, ShouldCashierProfile becomes true.
            Amount = GatewayDataConversionsToModel.Money(nameof(response.TxnAmt), response.TxnAmt);
            // The approval plan is converted in full here and is also read directly below for the
            // initiation date and the initiator.
            TransactionApprovalPlan = LorvoVio.Model.TransactionApprovalPlan.FromResponse(response.ApprovalPlan);
            var account = new Account();
            account.PopulateFromResponse(response.FromAcct);
            FromAccount = account;
            BeneficiaryName = response.BenNm;
            BeneficiaryAccountNumber = response.BenActNo;
            ReferenceNumber = response.TxnRefNo;
            TransactionType = response.TxnType;
            PayDescription = response.PayDesc;
            // The initiation date and initiator come from the approval plan rather than the top
            // level of the response. The date text is parsed day first, with a 24-hour clock.
            InitiatedDate = GatewayDataConversionsToModel.DateTime(nameof(InitiatedDate), response.ApprovalPlan.InitiatedDate, format: "dd/MM/yyyy HH:mm:ss");
            Status = response.Stat;
            BeneficiaryReference = response.BenRef;
            InitiatedBy = response.ApprovalPlan.InitiatedBy;
            CanApprove = response.ApprovalEligible;
        }
    }
}
