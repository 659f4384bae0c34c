/*
 * Receives a transaction from its message in Prepare, keeps only that, and in Initialize loads the
 * full authorisation by its reference number through OperationInitialize with the activity
 * indicator shown. That operation calls Show, which builds the detail rows and the approval plan
 * rows and only then stores the authorisation that CommandDecide later reads. The approve and
 * reject commands share this view model and differ only in the decision they carry, so both act on
 * whatever authorisation Show stored last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.ListTransactionDetails;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Authorisation = LorvoVio.Model.TransactionAuthorisation;

namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    /// <summary>
    /// One payment waiting for the customer's approval, opened from its message: its details and
    /// approval plan as the gateway gives them, and the approve and reject actions when the
    /// gateway lets this user act.
    /// </summary>
    public class TransactionAuthorisationViewModel : MvxViewModel<Authorisation.Transaction>
    {
        /// <summary>
        /// Day, month, then 24-hour time; used for the initiated date and for each approval's
        /// action date.
        /// </summary>
        private const string TimeFormat = "dd/MM/yyyy HH:mm";

        private Authorisation.Transaction _transaction;
        private Authorisation.TransactionAuthorisation _transactionAuthorisation;
        private List<ListItemTransactionDetail> _transactionDetails;
        private List<ListItemTransactionDetail> _transactionApprovalPlan;

        public Authorisation.TransactionAuthorisation TransactionAuthorisation
        {
            get => _transactionAuthorisation;
            private set => SetProperty(ref _transactionAuthorisation, value);
        }

        public List<ListItemTransactionDetail> TransactionDetails
        {
            get => _transactionDetails;
            private set => SetProperty(ref _transactionDetails, value);
        }

        /// <summary>
        /// One row for each approver's action, in the gateway's order.
        /// </summary>
        public List<ListItemTransactionDetail> TransactionApprovalPlan
        {
            get => _transactionApprovalPlan;
            private set => SetProperty(ref _transactionApprovalPlan, value);
        }

        public ICommand ApproveCommand { get; }
        public ICommand RejectCommand { get; }

        public TransactionAuthorisationViewModel(IMvxNavigationService navigationService)
        {
            ApproveCommand = new CommandDecide(this, navigationService, TransactionAuthorisationType.Approval);
            RejectCommand = new CommandDecide(this, navigationService, TransactionAuthorisationType.Rejection);
        }

        public override void Prepare(Authorisation.Transaction parameter)
        {
            // Only the reference number is used later; every displayed detail comes from the
            // gateway in Initialize.
            _transaction = parameter;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // MvvmCross calls Prepare before Initialize, so _transaction is already set here.
            await new OperationInitialize(this, _transaction.ReferenceNumber) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        internal void Show(Authorisation.TransactionAuthorisation transactionAuthorisation)
        {
            // The detail is expected to carry a from-account, since its description, masked number
            // and available balance are all read.
            var fromAccount = transactionAuthorisation.FromAccount;
            // Eight rows in a fixed order; a missing initiated date leaves that row's value null
            // instead of removing the row.
            TransactionDetails = new List<ListItemTransactionDetail>
            {
                new ListItemTransactionDetailItem(Resources.DetailFromAccountLabel, $"{fromAccount.Description} {fromAccount.MaskedNumber}"),
                new ListItemTransactionDetailItem(Resources.DetailAvailableBalanceLabel, CultureAwareFormatter.FormatCurrency(fromAccount.AvailableBalance)),
                new ListItemTransactionDetailItem(Resources.DetailBeneficiaryAccountLabel, transactionAuthorisation.BeneficiaryAccountNumber),
                new ListItemTransactionDetailItem(Resources.DetailTransactionTypeLabel, transactionAuthorisation.TransactionType),
                new ListItemTransactionDetailItem(Resources.DetailDescriptionLabel, transactionAuthorisation.PayDescription),
                new ListItemTransactionDetailItem(Resources.DetailBeneficiaryReferenceLabel, transactionAuthorisation.BeneficiaryReference),
                new ListItemTransactionDetailItem(Resources.DetailInitiatedByLabel, transactionAuthorisation.InitiatedBy),
                new ListItemTransactionDetailItem(Resources.DetailInitiatedDateLabel, transactionAuthorisation.InitiatedDate?.ToString(TimeFormat))
            };
            // Each row is labelled with the authorizer name, or ActionBy when that is null; its
            // value joins status and action date and is trimmed, so a status with no date shows
            // without a trailing space. When Approvals is null the whole plan becomes null, though
            // TransactionApprovalPlan itself is read without a check.
            TransactionApprovalPlan = transactionAuthorisation.TransactionApprovalPlan.Approvals?
                .Select(approval => (ListItemTransactionDetail)new ListItemTransactionDetailItem(approval.AuthorizerName ?? approval.ActionBy, $"{approval.Status} {approval.ActionDate?.ToString(TimeFormat)}".Trim()))
                .ToList();
            // Set after both lists, so anything bound to the authorisation finds the rows already
            // in place.
            TransactionAuthorisation = transactionAuthorisation;
        }
    }
}
