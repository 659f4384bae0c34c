/*
 * Holds the merchant transaction list shown on the landing screen and the command run when a row
 * is picked. Each time the view appears, the list is fetched again and replaced.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation.Transactions;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistoryMerchant
{
    /// <summary>
    /// 
    /// </summary>
    public class TransactionHistoryLandingForMerchantViewModel : MvxViewModel
    {
	    private List<ListItemTransaction> _transactions;

        /// <summary>
        /// 
        /// </summary>
        public List<ListItemTransaction> Transactions
        {
            get => _transactions;
            // SetProperty raises change notification, so a bound list refreshes when the operation
            // assigns a new list.
            set => SetProperty(ref _transactions, value);  
        }

        /// <summary>
        /// 
        /// </summary>
        public ICommand TransactionSelectedCommand { get; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationService"></param>
        public TransactionHistoryLandingForMerchantViewModel(IMvxNavigationService navigationService)
        {
            // Selecting a row runs CommandTransactionDetailForMerchant with the selected
            // ListItemTransaction as its parameter.
            TransactionSelectedCommand = new CommandTransactionDetailForMerchant(navigationService);
        }

        /// <summary>
        /// Overrides base
        /// </summary>
        public async override void ViewAppearing()
        {
            base.ViewAppearing();
            // Runs after the base handling on every appearance, so returning to this screen
            // refetches the history.
            await new OperationFilterTransactionsForMerchant(this).ExecuteAsync();
        }
    }
}
