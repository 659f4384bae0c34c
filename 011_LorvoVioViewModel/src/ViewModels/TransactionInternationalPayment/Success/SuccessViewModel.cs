/*
 * Fills the confirmation screen shown after a transfer, using the transfer carried in the
 * navigation parameter. Prepare logs the end of the analytics flow and offers the
 * notice-of-payment download only to portfolio administrators. It then copies the reference
 * number, message, amount, recipient and source account into the shared success view model's
 * properties.
 */
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Success
{
    public class SuccessViewModel : SharedSuccessViewModel<ParameterInternationalPayment>
    {
        #region Public Properties

        public ICommand PrimaryActionCommand { get; }

        /// <summary>
        /// Stays null unless the account holder can administer the portfolio, so a view bound to it
        /// gets no command otherwise.
        /// </summary>
        public ICommand NoticeOfPaymentCommand { get; private set; }

        #endregion

        #region Constructor

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            // The primary action is fixed at construction and does not depend on the parameter.
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        #endregion

        #region Public Methods

        public override void Prepare(ParameterInternationalPayment parameter)
        {
	        // Any transfer type other than International is logged under the TransactionRGTS flow.
	        StateViewModel.Analytics.LogFlowEnd(parameter.InternationalTransfer.TransferType == TransferType.International ? Flow.TransactionInternational : Flow.TransactionRGTS);

            if (StateModel.AccountHolder.CanAdministerPortfolio)
            {
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(parameter.InternationalTransfer.TransactionDetails.ReferenceNumber);
            }

            TransactionID = parameter.InternationalTransfer.TransactionDetails.ReferenceNumber;
            TransactionMessage = parameter.InternationalTransfer.TransactionDetails.TransactionMessage;
            Amount = parameter.InternationalTransfer.Amount;
            // Recipient details come from TransactionValidated and the account details from
            // SelectedFromAccount; if either is null, Prepare throws.
            Recipient = new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = parameter.InternationalTransfer.TransactionValidated.RecipientName,
                DetailsLine1 = parameter.InternationalTransfer.TransactionValidated.RecipientBankName,
                DetailsLine2 = parameter.InternationalTransfer.TransactionValidated.RecipientAccountNumber
            };

            Account = new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = parameter.InternationalTransfer.SelectedFromAccount.Description,
                DetailsLine1 = parameter.InternationalTransfer.SelectedFromAccount.MaskedNumber
            };
        }

        #endregion
    }
}
