/*
 * Fills the details for the DAC, EFT and RT categories, which share one layout. The bank name is
 * the account value and the account number sits below it. These are followed by biller name,
 * branch name and branch code rows, in that order.
 */
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorDomesticNonObsatoAccount : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorDomesticNonObsatoAccount(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        // MARK: Protected Methods
        protected void InitializeAccountDetails()
        {
            ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.BankName;
            ViewModel.Account.DetailsLine1 = ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsBillerNameLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.BillerName));
        }

        protected override void InitializeTransactionDetails()
        {
            InitializeAccountDetails();
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsBranchNameLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.BranchName));
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsBranchCodeLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.BranchCode));
        }
    }
}
