/*
 * Holds the state of the history screen: the loaded transactions, the two pick lists, the current
 * selections, and the three commands that act on them. Transactions and both selections raise
 * change notifications through SetProperty. TransactionTypes and Recipients are plain
 * auto-properties, so replacing them notifies no one. Initialize runs the history operation once
 * for the first load.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Transactions;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// The customer's transaction history, narrowed by a transaction type and a recipient that
    /// the shared item selector picks; a transaction opens its details. The first load builds the
    /// two lists to pick from.
    /// </summary>
    [MenuNavigation("TXN_HISTORY")]
    public class TransactionHistoryViewModel : MvxViewModel
    {
        private List<ListItemTransaction> _transactions;
        private ListItem _selectedTransactionType;
        private ListItem _selectedRecipient;

        public TransactionHistoryViewModel(IMvxNavigationService navigationService)
        {
            // The commands receive this view model itself, not copies of its lists, so they see
            // its state as it is when they run.
            SelectTransactionTypeCommand = new CommandSelectTransactionType(this, navigationService);
            SelectRecipientCommand = new CommandSelectRecipient(this, navigationService);
            TransactionSelectedCommand = new CommandTransactionDetail(string.Empty, navigationService, this);
        }

        public List<ListItemTransaction> Transactions
        {
            get => _transactions;
            set => SetProperty(ref _transactions, value);
        }

        public List<ListItem> TransactionTypes { get; set; }

        public List<ListItem> Recipients { get; set; }

        public ListItem SelectedTransactionType
        {
            get => _selectedTransactionType;
            set => SetProperty(ref _selectedTransactionType, value);
        }

        public ListItem SelectedRecipient
        {
            get => _selectedRecipient;
            set => SetProperty(ref _selectedRecipient, value);
        }

        public ICommand SelectTransactionTypeCommand { get; }

        public ICommand SelectRecipientCommand { get; }

        public ICommand TransactionSelectedCommand { get; }

        public override async Task Initialize()
        {
            await base.Initialize();
            // Awaited, so Initialize completes only after the first history load has finished.
            await new OperationGetTransactionHistory(this, true).ExecuteAsync();
        }
    }
}
