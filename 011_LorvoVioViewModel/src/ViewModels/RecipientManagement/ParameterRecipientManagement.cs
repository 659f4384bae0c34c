/*
 * Wraps the recipient-management model so a view model can hold it as its Parameter. The model is
 * assigned once, in the constructor, and can be read only within this assembly.
 */
using LorvoVio.Model.RecipientManagement;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement
{
    public class ParameterRecipientManagement
    {
        internal Model.RecipientManagement.RecipientManagement RecipientManagement {
            get; private set;
        }
        // MARK: Constructors
        public ParameterRecipientManagement(
            Model.RecipientManagement.RecipientManagement recipientManagement)
        {
            RecipientManagement = recipientManagement;
        }
    }
}
