using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared
{
    /// <summary>
    /// The values every transaction success screen shows; the screen's Prepare fills them from
    /// the parameter that came through the flow.
    /// </summary>
    public abstract class SharedSuccessViewModel<TParameter> : MvxViewModel<TParameter>
    {
        private Money _amount;
        private string _transactionID;
        private string _transactionMessage;
        private TransactionDetailRecipient _recipient;
        private TransactionDetailAccount _account;
        private List<ListItemTransactionDetail> _transactionDetails;

        public Money Amount
        {
            get => _amount;
            set => SetProperty(ref _amount, value);
        }

        public string TransactionID
        {
            get => _transactionID;
            set => SetProperty(ref _transactionID, value);
        }

        public string TransactionMessage
        {
            get => _transactionMessage;
            set => SetProperty(ref _transactionMessage, value);
        }

        public TransactionDetailRecipient Recipient
        {
            get => _recipient;
            set => SetProperty(ref _recipient, value);
        }

        public TransactionDetailAccount Account
        {
            get => _account;
            set => SetProperty(ref _account, value);
        }

        /// <summary>
        /// Extra rows under the summary; null when the screen has none.
        /// </summary>
        public List<ListItemTransactionDetail> TransactionDetails
        {
            get => _transactionDetails;
            set => SetProperty(ref _transactionDetails, value);
        }
    }
}
