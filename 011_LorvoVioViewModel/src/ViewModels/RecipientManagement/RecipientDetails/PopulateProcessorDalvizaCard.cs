/*
 * Fills only the account value for card recipients, using the beneficiary account number. No
 * detail rows are added, so the list stays empty.
 */
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    internal class PopulateProcessorDalvizaCard : PopulateProcessor
    {
        // MARK: Constructors
        public PopulateProcessorDalvizaCard(RecipientDetailsViewModel viewModel) : base(viewModel)
        {
        }

        protected override void InitializeTransactionDetails()
        {
            ViewModel.Account.Account = ViewModel.Parameter.RecipientManagement.FundTransfer.BeneficiaryInformation.AccountNumber;
        }
    }
}
