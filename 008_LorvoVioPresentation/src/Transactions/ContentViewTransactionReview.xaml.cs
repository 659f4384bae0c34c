/*
 * Every value the body shows is a bindable property, so a page can bind each piece to its view
 * model on its own. Recipient and Account are plain data objects with no change events of their
 * own. TransactionDetails holds the heading, label-value and separator rows, and two label and
 * command pairs serve the buttons. Only MakePaymentLabel declares a default; every other property
 * reads null until a page sets it.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation.Transactions
{
    /// <summary>
    /// The body of a review or success screen: who the money goes to, the account it comes from,
    /// the detail rows, the transaction's reference and charge, and the buttons to pay and to
    /// download the notice of payment. A button shows only once it has a command.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewTransactionReview : ContentView
    {
        /// <summary>
        /// TransactionDetailRecipient raises no change events, so editing its properties after
        /// assigning it does not refresh the view. Assign a new object instead.
        /// </summary>
        public static readonly BindableProperty RecipientProperty = BindableProperty.Create(nameof(Recipient), typeof(TransactionDetailRecipient), typeof(ContentViewTransactionReview));
        /// <summary>
        /// The same holds for the account: replace the whole TransactionDetailAccount rather than
        /// changing its fields.
        /// </summary>
        public static readonly BindableProperty AccountProperty = BindableProperty.Create(nameof(Account), typeof(TransactionDetailAccount), typeof(ContentViewTransactionReview));
        /// <summary>
        /// Declared as List&lt;ListItemTransactionDetail&gt;, so the value must be that list type.
        /// A List raises no change events, so rows added to the current list reach no binding.
        /// </summary>
        public static readonly BindableProperty TransactionDetailsProperty = BindableProperty.Create(nameof(TransactionDetails), typeof(List<ListItemTransactionDetail>), typeof(ContentViewTransactionReview));
        public static readonly BindableProperty TransactionIdentifierProperty = BindableProperty.Create(nameof(TransactionIdentifier), typeof(string), typeof(ContentViewTransactionReview));
        public static readonly BindableProperty TransactionIdentifierLabelProperty = BindableProperty.Create(nameof(TransactionIdentifierLabel), typeof(string), typeof(ContentViewTransactionReview));
        public static readonly BindableProperty TransactionChargeLabelProperty = BindableProperty.Create(nameof(TransactionChargeLabel), typeof(string), typeof(ContentViewTransactionReview));
        // A page that gives its command no label shows the button as Confirm.
        public static readonly BindableProperty MakePaymentLabelProperty = BindableProperty.Create(nameof(MakePaymentLabel), typeof(string), typeof(ContentViewTransactionReview), LorvoVio.Presentation.Resources.Resources.MakePaymentText);
        public static readonly BindableProperty MakePaymentCommandProperty = BindableProperty.Create(nameof(MakePaymentCommand), typeof(ICommand), typeof(ContentViewTransactionReview));
        /// <summary>
        /// Unlike MakePaymentLabel, this has no default, so a page that sets DownloadNoticeCommand
        /// should also set this label or it stays null.
        /// </summary>
        public static readonly BindableProperty DownloadNoticeLabelProperty = BindableProperty.Create(nameof(DownloadNoticeLabel), typeof(string), typeof(ContentViewTransactionReview));
        public static readonly BindableProperty DownloadNoticeCommandProperty = BindableProperty.Create(nameof(DownloadNoticeCommand), typeof(ICommand), typeof(ContentViewTransactionReview));

        public TransactionDetailRecipient Recipient
        {
            get => (TransactionDetailRecipient)GetValue(RecipientProperty);
            set => SetValue(RecipientProperty, value);
        }

        public TransactionDetailAccount Account
        {
            get => (TransactionDetailAccount)GetValue(AccountProperty);
            set => SetValue(AccountProperty, value);
        }

        /// <summary>
        /// Setting the same list instance again does not count as a change in the bindable store,
        /// so bindings are not refreshed. Assign a new list to show new rows.
        /// </summary>
        public List<ListItemTransactionDetail> TransactionDetails
        {
            get => (List<ListItemTransactionDetail>)GetValue(TransactionDetailsProperty);
            set => SetValue(TransactionDetailsProperty, value);
        }

        public string TransactionIdentifier
        {
            get => (string)GetValue(TransactionIdentifierProperty);
            set => SetValue(TransactionIdentifierProperty, value);
        }

        public string TransactionIdentifierLabel
        {
            get => (string)GetValue(TransactionIdentifierLabelProperty);
            set => SetValue(TransactionIdentifierLabelProperty, value);
        }

        public string TransactionChargeLabel
        {
            get => (string)GetValue(TransactionChargeLabelProperty);
            set => SetValue(TransactionChargeLabelProperty, value);
        }

        public string MakePaymentLabel
        {
            get => (string)GetValue(MakePaymentLabelProperty);
            set => SetValue(MakePaymentLabelProperty, value);
        }

        public ICommand MakePaymentCommand
        {
            get => (ICommand)GetValue(MakePaymentCommandProperty);
            set => SetValue(MakePaymentCommandProperty, value);
        }

        public string DownloadNoticeLabel
        {
            get => (string)GetValue(DownloadNoticeLabelProperty);
            set => SetValue(DownloadNoticeLabelProperty, value);
        }

        public ICommand DownloadNoticeCommand
        {
            get => (ICommand)GetValue(DownloadNoticeCommandProperty);
            set => SetValue(DownloadNoticeCommandProperty, value);
        }

        /// <summary>
        /// Loads the compiled XAML layout; every value comes later from the page's bindings or
        /// setters.
        /// </summary>
        public ContentViewTransactionReview()
        {
            InitializeComponent();
        }
    }
}
