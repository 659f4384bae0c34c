/*
 * Fills the details for domestic account recipients, reading the fund transfer data defensively.
 * Each value is used only when its container is present. The biller name and branch code rows
 * appear only for non-empty text, so the list ends with zero, one or two rows, biller name first.
 */
using System;
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorDomesticAccount : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorDomesticAccount(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void InitializeTransactionDetails()
        {
            // BeneficiaryInformation may be null, so the account number is read only when it is
            // present.
            if (ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation != null) {
                ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
            }

            // String.IsNullOrEmpty rejects both null and "", so a beneficiary with an empty biller
            // name adds no row.
            if (ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation != null && !String.IsNullOrEmpty(ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.BillerName)) {
                ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsBillerNameLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.BillerName));
            }

            // Bank information is checked independently of beneficiary information, so a recipient
            // with bank data but no beneficiary data still gets a branch code row.
            if (ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation != null && !String.IsNullOrEmpty(ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.BranchCode)) {
                ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsBranchCodeLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.BranchCode));
            }
        }
    }
}
