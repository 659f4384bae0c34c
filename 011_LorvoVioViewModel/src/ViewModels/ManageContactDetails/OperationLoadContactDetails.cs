using System.Threading.Tasks;
using LorvoVio.Model.ManageContactDetail;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails
{
    /// <summary>
    /// Reads the contact details from the bank into a new model, so no value of an earlier read
    /// stays behind.
    /// </summary>
    internal class OperationLoadContactDetails : OperationBaseAsynchronous
    {
        private readonly ViewContactDetailsViewModel _viewModel;

        public OperationLoadContactDetails(ViewContactDetailsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var contactDetails = new ContactDetails();
            await contactDetails.GetContactDetails();
            _viewModel.SetContactDetails(contactDetails);
        }
    }
}
