/*
 * Loads the international transfer model for the beneficiary screen, then groups and sorts its
 * recipients into the list that BeneficiaryViewModel shows.
 */
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.Recipient;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Beneficiary
{
    /// <summary>
    /// An operation to initialize international beneficiaries
    /// </summary>
    public class OperationInitializeInternationalBeneficiary : OperationBaseAsynchronous
    {
        private readonly BeneficiaryViewModel _viewModel;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        internal OperationInitializeInternationalBeneficiary(BeneficiaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync()
        {
            // Called with false, whereas CommandBeneficiaryNew passes true.
            await _viewModel.Parameter.InternationalTransfer.Initialize(false);

            // Recipients are grouped and sorted before the view list is generated.
            var groups = RecipientsQuery.GetGroupedAndSortedRecipients(_viewModel.Parameter.InternationalTransfer.RecipientList);
            // The per-recipient callback returns null for every recipient.
            _viewModel.Recipients = UtilitiesRecipient.GenerateListForRecipientsView(groups, recipient => { return null;  });
        }
    }
}
