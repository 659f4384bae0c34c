/*
 * Base for the category-specific fillers of the recipient details screen. Execute sets the header
 * instruction, the recipient row and an account row holding only its label. It then hands over to
 * the subclass for the account values and any extra detail rows.
 */
using LorvoVio.Presentation.ContentViewTransactionReview;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal abstract class PopulateProcessor
    {
        // MARK: Properties
        protected RecipientDetailsViewModel ViewModel { get; }

        // MARK: Constructors
        public PopulateProcessor(RecipientDetailsViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        // MARK: Public Methods
        public void Execute() 
        {
            // InitializeAccount creates a new account object, so it must run before
            // InitializeTransactionDetails, which writes Account and DetailsLine1 into that
            // object; swapping them would discard the subclass values. TransactionDetails must
            // already be a list, because subclasses add to it.
            InitializeHeader();
            InitializeRecipient();
            InitializeAccount();
            InitializeTransactionDetails();
        }

        protected abstract void InitializeTransactionDetails();

        // MARK: Private Methods
        private void InitializeRecipient()
        {
            ViewModel.Recipient = new TransactionDetailRecipient
            {
                Label = Resources.RecipientDetailsRecipientLabel,
                Description = ViewModel.Parameter.RecipientManagement.Nickname
            };
        }

        private void InitializeAccount()
        {
            ViewModel.Account = new TransactionDetailAccount
            {
                Label = Resources.RecipientDetailsAccountLabel
            };
        }

        private void InitializeHeader()
        {
            ViewModel.Instruction = ViewModel.Parameter.RecipientManagement.RecipientCategory.Label;
        }
    }

}
