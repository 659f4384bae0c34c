/*
 * Loads the details for one recipient by passing the given recipient data to the
 * recipient-management model. The model's task is returned without being awaited here, so its
 * completion and any exception reach whoever awaits this operation.
 */
using System.Threading.Tasks;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.Executables;
using LorvoVio.Model.RecipientManagement;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    public class OperationInitializeRecipientDetails : OperationBaseAsynchronous
    {
        private readonly Model.RecipientManagement.RecipientManagement _recipientManagement;
        private readonly Model.RecipientData _recipientData;

        public OperationInitializeRecipientDetails(Model.RecipientManagement.RecipientManagement recipientManagement, Model.RecipientData recipientData)
        {
            _recipientManagement = recipientManagement;
            _recipientData = recipientData;
        }

        // MARK: Public Methods
        public override Task ExecuteImplementationAsync()
        {
            return _recipientManagement.GetRecipientDetails(_recipientData);
        }
    }
}
