/*
 * Review screen for a beneficiary that is about to be saved. Prepare receives the shared
 * RecipientManagement wrapper and immediately builds the Recipient and Account display blocks from
 * it, and SaveBeneficiaryCommand performs the save.
 */
using System.Windows.Input;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview
{
    public class NewRecipientReviewViewModel : MvxViewModel<ParameterRecipientManagement>, IViewModelCloseCommandAware
    {
        /// <summary>
        /// Recipient and Account are plain auto-properties with no change notification; they are
        /// filled during Prepare.
        /// </summary>
        public TransactionDetailRecipient Recipient { get; internal set; }

        public TransactionDetailAccount Account { get; internal set; }

        public ParameterRecipientManagement Parameter { get; private set; }

        public ICommand SaveBeneficiaryCommand { get; }
        
        
        public NewRecipientReviewViewModel(IMvxNavigationService navigationService)
        {
            SaveBeneficiaryCommand = new CommandSaveNewBeneficiary(this, navigationService);
        }

        public override void Prepare(ParameterRecipientManagement parameter)
        {
            // Parameter must be set before the operation runs, because the operation reads
            // everything through it.
            Parameter = parameter;
            
            var operationShowBeneficiaryReviewDetails = new OperationShowBeneficiaryReviewDetails(this);
            operationShowBeneficiaryReviewDetails.ExecuteImplementation();
        }
    }
}
