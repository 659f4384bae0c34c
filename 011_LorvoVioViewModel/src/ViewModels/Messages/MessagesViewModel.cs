using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorvoVio.Model.TransactionAuthorisation;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Messages
{
    /// <summary>
    /// The messages tab: the payments waiting for the customer's approval, grouped by the day
    /// they were made. It is loaded each time it appears, so a payment decided on leaves it.
    /// </summary>
    public class MessagesViewModel : MvxViewModel
    {
        private List<ListItemMessageGroup> _messages;

        public List<ListItemMessageGroup> Messages
        {
            get => _messages;
            private set => SetProperty(ref _messages, value);
        }

        public ICommand TransactionAuthorisationItemSelectedCommand { get; }

        public MessagesViewModel(IMvxNavigationService navigationService)
        {
            TransactionAuthorisationItemSelectedCommand = new CommandTransactionAuthorisationItemSelected(navigationService);
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            await new OperationGetMessages(this) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// Null (none waiting) gives an empty list.
        /// </summary>
        internal void Show(List<Transaction> transactions)
        {
            Messages = (transactions ?? new List<Transaction>())
                .GroupBy(transaction => transaction.TimeStamp?.Date)
                .Select(day => new ListItemMessageGroup(day.Key, day.Select(transaction => new ListItemMessage(transaction))))
                .ToList();
        }
    }
}
