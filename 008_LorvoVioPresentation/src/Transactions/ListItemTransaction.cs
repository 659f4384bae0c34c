/*
 * Stores one history row's values as read-only strings fixed in the constructor; nothing here
 * formats or checks them, so each is kept exactly as passed, null included.
 */
namespace LorvoVio.Presentation.Transactions
{
    /// <summary>
    /// One row of the transaction history, with the transaction itself in Tag.
    /// </summary>
    public class ListItemTransaction
    {
        public string TransactionNumber { get; }

        public string RecipientNumber { get; }

        public string Date { get; }

        public string StatusImageName { get; }

        public object Tag { get; }

        /// <summary>
        /// Both number arguments are strings, so swapping them still compiles; keep the argument
        /// order.
        /// </summary>
        public ListItemTransaction(string transactionNumber, string recipientNumber, string date, string statusImageName, object tag)
        {
            TransactionNumber = transactionNumber;
            RecipientNumber = recipientNumber;
            Date = date;
            StatusImageName = statusImageName;
            Tag = tag;
        }
    }
}
