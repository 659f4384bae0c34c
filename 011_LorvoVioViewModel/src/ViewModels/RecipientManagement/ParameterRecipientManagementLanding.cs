/*
 * Wraps the recipient-management model for the landing screen. The get-only property can be
 * assigned only in the constructor, so the wrapped model never changes afterwards.
 */
using LorvoVio.Model.RecipientManagement;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement
{
    public class ParameterRecipientManagementLanding
    {
        internal Model.RecipientManagement.RecipientManagement RecipientManagement {
            get;
        }
        // MARK: Constructors
        public ParameterRecipientManagementLanding(
            Model.RecipientManagement.RecipientManagement recipientManagement)
        {
            RecipientManagement = recipientManagement;
        }
    }
}
