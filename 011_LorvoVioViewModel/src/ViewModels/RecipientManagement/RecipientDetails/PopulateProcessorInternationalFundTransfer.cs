/*
 * Fills the details for international transfer recipients: the beneficiary account number as the
 * account value, then a SWIFT code row and a country row. Unlike the INT2 layout, it has no bank
 * name in the account area and no biller name or city row.
 */
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorInternationalFundTransfer : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorInternationalFundTransfer(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void InitializeTransactionDetails()
        {
            ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsSwiftLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.SWIFTCode));
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsCountryLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.Country));
        }
    }
}
