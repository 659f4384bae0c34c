/*
 * Fills only the account value for real-time gross settlement recipients, using the beneficiary
 * account number. No detail rows are added.
 */
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorRealTimeGrossSettlement : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorRealTimeGrossSettlement(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void InitializeTransactionDetails()
        {
            ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
        }
    }
}
