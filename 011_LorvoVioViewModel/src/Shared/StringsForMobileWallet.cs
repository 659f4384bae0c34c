/*
 * Supplies mobile wallet wording for IStringsForTransaction by mapping each property to a
 * TransactionsViewModelResources entry. Most properties reuse the transfer texts, while
 * BuyAirtimeTitle returns the mobile wallet title. Each property reads its resource on every
 * access instead of caching it.
 */
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.Shared
{
    public class StringsForMobileWallet : IStringsForTransaction
    {
        public string BeneficiaryNewForSomeoneElse => TransactionsViewModelResources.RecipientsViewNewRecipientCommandLabelTransfer;
        public string BeneficiaryNewForMyself => TransactionsViewModelResources.RecipientsViewMyselfCommandLabelTransfer;
        public string FormRecipientLabel => TransactionsViewModelResources.FormRecipientLabelTransfer;
        public string ReviewInstruction => TransactionsViewModelResources.ReviewTransactionReviewHeaderInstructionTransfer;
        public string ReviewPrimaryActionLabel => TransactionsViewModelResources.ReviewTransactionReviewMakePaymentLabelTransfer;
        public string BuyAirtimeTitle => TransactionsViewModelResources.TransactionsMobileWalletTitle;
    }
}
