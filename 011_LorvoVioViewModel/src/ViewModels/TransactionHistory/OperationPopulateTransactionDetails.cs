/*
 * Builds the content of the transaction detail page from the TransactionDetails carried in the
 * view model's parameter: a recipient header, a from-account entry, and one flat list of label and
 * value rows split by separators and headings. The execute method runs its builders in a fixed
 * order, each appending to the same list, so the call order is the on-screen order, and then
 * assigns all three results to the view model in one step. A flag shared by the builders records
 * whether a row has been added since the last conditional separator, so those separators appear
 * only after real content. Rows whose value is null, empty or whitespace are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.TransactionHistory;
using TransactionDetails = LorvoVio.Model.TransactionHistory.TransactionDetails;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Class OperationPopulateTransactionDetails.
    /// Implements the <see cref="LorvoVio.Presentation.Executables.OperationBaseSynchronous" />
    /// </summary>
    /// <seealso cref="LorvoVio.Presentation.Executables.OperationBaseSynchronous" />
    public class OperationPopulateTransactionDetails : OperationBaseSynchronous
    {
        #region Class Fields

        /// <summary>
        /// The view model
        /// </summary>
        private readonly TransactionHistoryDetailsViewModel _viewModel;

        /// <summary>
        /// The transaction detail account
        /// </summary>
        private TransactionDetailAccount _account;

        /// <summary>
        /// The list items
        /// </summary>
        private readonly List<ListItemTransactionDetail> _listItems;

        /// <summary>
        /// The transaction detail recipient
        /// </summary>
        private readonly TransactionDetailRecipient _recipient;

        /// <summary>
        /// The items added after separator
        /// </summary>
        private bool _itemsAddedAfterSeparator;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="OperationPopulateTransactionDetails" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public OperationPopulateTransactionDetails(TransactionHistoryDetailsViewModel viewModel)
        {
            // Recipient, account and list are created up front so the view model receives non-null
            // objects even when the details carry no payment data.
            _viewModel = viewModel;

            _account = new TransactionDetailAccount();
            _listItems = new List<ListItemTransactionDetail>();
            _recipient = new TransactionDetailRecipient();
        }

        #endregion

        /// <summary>
        /// This execution method will run on a UI thread, unless CanExecute is <see langword="false" />.
        /// </summary>
        /// <param name="parameter">Derived class dependent.  If <see cref="OperationBaseSynchronous{TParameter}.Execute(TParameter)" /> is used, this will always be typed as TParameter.</param>
        public override void ExecuteImplementation(object parameter = null)
        {
            // Order matters beyond layout: the separator flag left by one builder decides whether
            // the next builder's opening separator is drawn.
            InitializeTransactionRecipient(_viewModel.Parameter.TransactionDetails);
            InitializeTransactionAccount(_viewModel.Parameter.TransactionDetails);
            InitializePaymentDetails(_viewModel.Parameter.TransactionDetails);
            InitializeRecipient(_viewModel.Parameter.TransactionDetails);
            DisplayAuthorisationInformation(_viewModel.Parameter.TransactionDetails);

            // Properties are assigned only after every builder has finished, so the view sees the
            // complete list at once.
            SetViewModelProperties();
        }

        /// <summary>
        /// Sets the view model properties.
        /// </summary>
        private void SetViewModelProperties()
        {
            _viewModel.Recipient = _recipient;
            _viewModel.Account = _account;
            _viewModel.TransactionDetails = _listItems;
        }

        /// <summary>
        /// Initializes the transaction recipient.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void InitializeTransactionRecipient(TransactionDetails transactionDetails)
        {
            if (transactionDetails.PaymentDetails != null)
            {
                // Cardless credit and cashout are checked before the recipient, so they keep the
                // cardless label even when a recipient is also present.
                if (transactionDetails.PaymentDetails.PaymentType == PaymentType.CardlessCredit || transactionDetails.PaymentDetails.PaymentType == PaymentType.CardlessCashout)
                {
                    _recipient.Icon = "cardplaceholderimage";
                    _recipient.Label = Resources.TransactionHistoryDetailsPaymentTypePesalinkLabel;
                }
                else if (transactionDetails.Recipient != null)
                {
                    _recipient.Icon = "cardplaceholderimage";
                    _recipient.Label = Resources.TransactionHistoryDetailsToAccountLabel;
                }
                else
                {
                    _recipient.Icon = "Recipient";
                    _recipient.Label = Resources.TransactionHistoryDetailsBeneficiaryDetailsLabel;
                }

                // These three lines come from the payment data; DetailsLine2 and DetailsLine3 may
                // be overwritten by the recipient block below.
                _recipient.DetailsLine1 = transactionDetails.PaymentDetails.BillerName;
                _recipient.DetailsLine2 = transactionDetails.PaymentDetails.BillerType;
                _recipient.DetailsLine3 = transactionDetails.PaymentDetails.TransactionTypeLabel;
            }

            // Non-cardless transactions with a recipient replace the biller type and type label
            // lines with the recipient's address and city, and add the country as a fourth line.
            if (transactionDetails.Recipient != null
                && transactionDetails.PaymentDetails.PaymentType != PaymentType.CardlessCredit
                && transactionDetails.PaymentDetails.PaymentType != PaymentType.CardlessCashout)
            {
                // Joins name and account number with one space, for example name "Grid" and
                // account "1234" give "Grid 1234".
                _recipient.Description = transactionDetails.Recipient.BillerName + " " + transactionDetails.Recipient.AccountNumber;

                _recipient.DetailsLine2 = transactionDetails.Recipient.Address;
                _recipient.DetailsLine3 = transactionDetails.Recipient.City;
                _recipient.DetailsLine4 = transactionDetails.Recipient.Country;
            }

        }

        /// <summary>
        /// Initializes the transaction account.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void InitializeTransactionAccount(TransactionDetails transactionDetails)
        {
            // Without payment data the empty account created in the constructor is left in place.
            if (transactionDetails.PaymentDetails != null)
            {
                _account = new TransactionDetailAccount
                {
                    Label = TransactionsViewModelResources.TransactionHistoryTransactionDetailsFromAccountLabel,
                    Account = transactionDetails.PaymentDetails.FromAccount.MaskedNumber,
                };
            }
        }

        /// <summary>
        /// Initialises the payment details.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void InitializePaymentDetails(TransactionDetails transactionDetails)
        {
            if (transactionDetails.PaymentDetails != null)
            {
                // Added directly, without checking the flag, so the payment block always opens
                // with a separator; the flag is not changed by this add.
                _listItems.Add(new ListItemTransactionDetailSeparator());

                // Amount is formatted using the transaction currency code; empty results are
                // dropped by AddItemToListItems like any other value.
                AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsTransactionAmountLabel, CultureAwareFormatter.FormatCurrency(transactionDetails.PaymentDetails.TransactionAmount.Code, transactionDetails.PaymentDetails.TransactionAmount.Amount));
                AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsTransactionDateLabel, CultureAwareFormatter.FormatDateAndTime(transactionDetails.PaymentDetails.TransactionDate.Value));
                AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsReferenceNumberLabel, transactionDetails.PaymentDetails.TransactionReferenceNumber);

                // The creator row only appears when an approval plan exists; the plan's own
                // section is added later by DisplayAuthorisationInformation.
                if (transactionDetails.ApprovalPlan != null)
                {
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsCreatedBy, transactionDetails.ApprovalPlan.InitiatedBy);
                }

                AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsStatusLabel, transactionDetails.PaymentDetails.Status);

                // Each extra reference number becomes a row with its own label, in the order
                // given, with empty values skipped.
                if (transactionDetails.PaymentDetails.ReferenceNumbers.Any())
                {
                    foreach (var referenceNumber in transactionDetails.PaymentDetails.ReferenceNumbers)
                    {
                        AddItemToListItems(_listItems, referenceNumber.Label, referenceNumber.Value);
                    }
                }

                // Closes the payment block only if at least one row was actually added, so a block
                // with all empty values gets no trailing separator.
                AddSeparatorToListItems();
            }

            // Remittance and exchange-rate rows are added after the closing separator and only for
            // bill payments and recharges.
            if (transactionDetails.PaymentDetails != null && (transactionDetails.PaymentDetails.PaymentType == PaymentType.BillPayment || transactionDetails.PaymentDetails.PaymentType == PaymentType.Recharge))
            {
                AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsRemittanceLabel, transactionDetails.PaymentDetails.Remittance);
                AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsForeignExchangeRateLabel, CultureAwareFormatter.FormatWithTrailingCurrencyCode(transactionDetails.PaymentDetails.QuotedCurrency, 4));
            }
        }

        /// <summary>
        /// Initializes the recipient.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void InitializeRecipient(TransactionDetails transactionDetails)
        {
            // All recipient rows and bank sections depend on a recipient being present; without
            // one nothing is added here.
            if (transactionDetails.Recipient != null)
            {
                if (transactionDetails.PaymentDetails.PaymentType == PaymentType.CardlessCredit)
                {
                    // This row is added directly instead of through AddItemToListItems, so it
                    // appears even with an empty account number and does not set the separator
                    // flag; the label gets a '-' appended by AppendSeparator.
                    _listItems.Add(new ListItemTransactionDetailItem(UtilitiesString.AppendSeparator(Resources.TransactionHistoryDetailsPaymentTypeCellphoneNumberLabel, '-'), transactionDetails.Recipient.AccountNumber));
                }
                else if (transactionDetails.PaymentDetails.PaymentType == PaymentType.CardlessCashout)
                {
                    _listItems.Add(new ListItemTransactionDetailItem(UtilitiesString.AppendSeparator(Resources.TransactionHistoryDetailsPaymentTypeAccountNumberLabel, '-'), transactionDetails.Recipient.AccountNumber));
                }

                // Intermediary banks are only shown together with the recipient bank, never on
                // their own.
                if (transactionDetails.RecipientBank != null)
                {
                    InitializeRecipientBankInformation(transactionDetails);
                    InitializeIntermediaryBankInformation(transactionDetails);
                }
            }
        }

        /// <summary>
        /// Initializes the recipient bank information.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void InitializeRecipientBankInformation(TransactionDetails transactionDetails)
        {
            // Seven rows for the recipient bank; fields without a value are skipped, so the count
            // shown can be fewer.
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsSWIFTCodeLabel, transactionDetails.RecipientBank.SWIFTCode);
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsBankLabel, transactionDetails.RecipientBank.BankName);
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsBranchLabel, transactionDetails.RecipientBank.Name);
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsCityLabel, transactionDetails.RecipientBank.City);
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsCountryLabel, transactionDetails.RecipientBank.Country);
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsClearingNetworkLabel, transactionDetails.RecipientBank.ClearingNetwork);
            AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsClearingCodeLabel, transactionDetails.RecipientBank.ClearingCode);
        }

        /// <summary>
        /// Initializes the intermediary bank information.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void InitializeIntermediaryBankInformation(TransactionDetails transactionDetails)
        {
            // A null list adds nothing; an empty list may still add the leading separator if rows
            // came before it.
            if (transactionDetails.IntermediaryBankDetailsList != null)
            {
                // Separates intermediary banks from the recipient bank rows, but only if rows were
                // added since the last conditional separator.
                AddSeparatorToListItems();

                foreach (BankBranch bank in transactionDetails.IntermediaryBankDetailsList)
                {
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsSWIFTCodeLabel, bank.SWIFTCode);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsBankLabel, bank.BankName);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsBranchLabel, bank.Name);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsCityLabel, bank.City);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsCountryLabel, bank.Country);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsClearingNetworkLabel, bank.ClearingNetwork);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsClearingCodeLabel, bank.ClearingCode);

                    // Each intermediary bank ends with a separator added directly, even when all
                    // seven of its fields were empty, and the flag is not reset by it.
                    _listItems.Add(new ListItemTransactionDetailSeparator());
                }
            }
        }

        /// <summary>
        /// Displays the authorisation information.
        /// </summary>
        /// <param name="transactionDetails">The transaction details.</param>
        private void DisplayAuthorisationInformation(TransactionDetails transactionDetails)
        {
            // Builds the approval section: a conditional separator, a heading, then four rows per
            // approval in list order.
            if (transactionDetails.ApprovalPlan != null)
            {
                AddSeparatorToListItems();
                _listItems.Add(new ListItemTransactionDetailHeading(Resources.TransactionHistoryDetailsHeadingApprovalPlan));

                for (int approvalIndex = 0; approvalIndex < transactionDetails.ApprovalPlan.Approvals.Count; approvalIndex++)
                {
                    var approval = transactionDetails.ApprovalPlan.Approvals[approvalIndex];

                    // The approval position is one-based; for example the first approval with
                    // ApprovalsNeeded 3 passes 1 and 3 to the resource format string.
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsApprovalPlanApprovals, string.Format(Resources.TransactionHistoryDetailsApprovalPlanApprovalsValue, approvalIndex + 1, transactionDetails.ApprovalPlan.ApprovalsNeeded));
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsApprovalPlanAction, approval.Status);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsApprovalPlanActionedBy, approval.AuthorizerName);
                    AddItemToListItems(_listItems, Resources.TransactionHistoryDetailsApprovalPlanActionDate, CultureAwareFormatter.FormatDateAndTime(approval.ActionDate.Value));
                }
            }
        }

        /// <summary>
        /// Adds the separator to list items.
        /// </summary>
        private void AddSeparatorToListItems()
        {
            // Resetting the flag means back-to-back calls add at most one separator until a new
            // row is added.
            if (_itemsAddedAfterSeparator)
            {
                _listItems.Add(new ListItemTransactionDetailSeparator());

                _itemsAddedAfterSeparator = false;
            }
        }

        /// <summary>
        /// Adds the item to list items.
        /// </summary>
        /// <param name="items">This list items.</param>
        /// <param name="label">The label.</param>
        /// <param name="value">The value.</param>
        private void AddItemToListItems(List<ListItemTransactionDetail> items, string label, string value)
        {
            // The flag is set only when a row is really added, so skipped values never cause a
            // separator later.
            if (!string.IsNullOrWhiteSpace(value))
            {
                items.Add(new ListItemTransactionDetailItem(label, value));
                _itemsAddedAfterSeparator = true;
            }
        }
    }
}
