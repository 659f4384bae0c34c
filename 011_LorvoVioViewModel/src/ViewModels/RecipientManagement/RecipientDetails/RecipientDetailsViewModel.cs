/*
 * Details screen for an existing recipient. MvvmCross calls Prepare with the shared
 * RecipientManagement wrapper before Initialize, so Parameter is already in place when Initialize
 * runs OperationGenerateRecipientDetails to fill the display properties. DeleteCommand is built in
 * the constructor from the navigation service, this view model and the alert.
 */
using System.Windows.Input;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.ContentViewTransactionReview;
using Obsato.Xamarin.Platform;
using LorvoVio.Presentation.ListTransactionDetails;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
	public class RecipientDetailsViewModel : MvxViewModel<ParameterRecipientManagement>
    {
        private TransactionDetailRecipient _recipient;
        private TransactionDetailAccount _account;
        private List<ListItemTransactionDetail> _transactionDetails;

        public string Instruction { get; set; }

        /// <summary>
        /// Recipient, Account and TransactionDetails go through SetProperty, so bound views update
        /// when the values are filled after binding.
        /// </summary>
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

        public List<ListItemTransactionDetail> TransactionDetails
        {
            get => _transactionDetails;
            set => SetProperty(ref _transactionDetails, value);
        }

        internal Model.RecipientManagement.RecipientManagement RecipientManagement { get; }

	    internal ParameterRecipientManagement Parameter { get; private set; }

		public ICommand DeleteCommand { get; }

		public RecipientDetailsViewModel(IMvxNavigationService navigationService, IAlert alert)
		{
		    DeleteCommand = new CommandDelete(navigationService, this, alert);
		}

		public override void Prepare(ParameterRecipientManagement parameter)
		{
			Parameter = parameter;
		}

        public override async Task Initialize()
        {
            await base.Initialize();

            var operationGenerateRecipientDetails = new OperationGenerateRecipientDetails(this);
            // The details operation runs synchronously through Execute and is not awaited.
            operationGenerateRecipientDetails.Execute(null);

        }

    }
}
