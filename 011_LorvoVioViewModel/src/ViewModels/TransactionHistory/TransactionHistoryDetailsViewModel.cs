using System;
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Shared;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Class TransactionHistoryDetailsViewModel.
    /// Implements the <see cref="MvvmCross.ViewModels.MvxViewModel{LorvoVio.ViewModel.ViewModels.TransactionHistory.ParameterTransactionDetails}" />
    /// </summary>
    /// <seealso cref="MvvmCross.ViewModels.MvxViewModel{LorvoVio.ViewModel.ViewModels.TransactionHistory.ParameterTransactionDetails}" />
    public class TransactionHistoryDetailsViewModel : MvxViewModel<ParameterTransactionDetails>
    {
        /// <summary>
        /// Gets the recipient.
        /// </summary>
        /// <value>The recipient.</value>
        public TransactionDetailRecipient Recipient { get; internal set; }

        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <value>The account.</value>
        public TransactionDetailAccount Account { get; internal set; }

        /// <summary>
        /// Gets the transaction details.
        /// </summary>
        /// <value>The transaction details.</value>
        public List<ListItemTransactionDetail> TransactionDetails { get; internal set; }

        /// <summary>
        /// Gets the details line1.
        /// </summary>
        /// <value>The details line1.</value>
        public string DetailsLine1 { get; internal set; }

        /// <summary>
        /// Gets the details line2.
        /// </summary>
        /// <value>The details line2.</value>
        public string DetailsLine2 { get; internal set; }

        /// <summary>
        /// Gets the description1.
        /// </summary>
        /// <value>The description1.</value>
        public string Description1 { get; internal set; }

        /// <summary>
        /// Gets the description2.
        /// </summary>
        /// <value>The description2.</value>
        public string Description2 { get; internal set; }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        internal ParameterTransactionDetails Parameter { get; private set; }

        /// <summary>
        /// Gets or sets the notice of payment command.
        /// </summary>
        /// <value>The notice of payment command.</value>
        public ICommand NoticeOfPaymentCommand { get; set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override async System.Threading.Tasks.Task Initialize()
        {
            // The details are built in Initialize rather than Prepare because they depend on
            // Parameter, which Prepare sets before Initialize runs.
            await base.Initialize();

            new OperationPopulateTransactionDetails(this).Execute();
        }

        /// <summary>
        /// Prepares the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public override void Prepare(ParameterTransactionDetails parameter)
        {
            // PaymentDetails is read without a null check here, so the page needs payment details
            // even though the populate operation allows them to be null.
            Parameter = parameter;
            if (Parameter.TransactionDetails.PaymentDetails.CanDownloadNoticeOfPayment)
            {
                // The download command exists only when the transaction allows it; otherwise it
                // stays null.
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(Parameter.TransactionDetails.PaymentDetails.TransactionReferenceNumber);
            }

            if (parameter.TransactionDetails.ModeOfInitiation != ModeOfInitiation.None)
            {
                DetailsLine1 = Resources.TransactionHistoryDetailsModeOfInitiationLabel;
                // Description1 is set to the mode of initiation value.
                Description1 = parameter.TransactionDetails.ModeOfInitiation.ToString();
            }

            // The mobile number row is shown only when a number is present.
            if(!string.IsNullOrEmpty(parameter.TransactionDetails.MobileNumber))
            {
                DetailsLine2 = Resources.TransactionHistoryDetailsMobileNumberLabel;
                Description2 = parameter.TransactionDetails.MobileNumber;
            }
        }
    }
}
