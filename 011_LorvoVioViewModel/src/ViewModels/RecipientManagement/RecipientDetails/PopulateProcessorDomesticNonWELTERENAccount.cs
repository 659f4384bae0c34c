/*
 * Reuses the parent's account setup and biller name row, but replaces the branch rows with SWIFT
 * code, country and city rows. The list therefore reads biller name, SWIFT, country, city.
 */
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorDomesticNonWELTERENAccount : PopulateProcessorDomesticNonObsatoAccount
    {
        // MARK: Constructors
        public PopulateProcessorDomesticNonWELTERENAccount(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        // MARK: Protected Methods
        protected override void InitializeTransactionDetails()
        {
            // InitializeAccountDetails adds the biller name row, so calling it first keeps that
            // row above the bank rows.
            InitializeAccountDetails();            
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsSwiftLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.SWIFTCode));
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsCountryLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.Country));
            ViewModel.TransactionDetails.Add(new ListItemTransactionDetailItem(Resources.RecipientDetailsTransactionDetailsCityLabel, ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryBankInformation.City));
        }
    }
}
