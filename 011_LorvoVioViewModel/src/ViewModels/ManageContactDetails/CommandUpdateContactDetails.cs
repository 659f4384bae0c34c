using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.ManageContactDetails.UpdateContactDetails;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails
{
    /// <summary>
    /// Opens the form for the contact detail named by the parameter (a ContactDetailsType).
    /// </summary>
    public class CommandUpdateContactDetails : CommandBaseAsynchronous
    {
        private readonly ViewContactDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandUpdateContactDetails(ViewContactDetailsViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Nothing opens before the details have been read.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            return _viewModel.ContactDetails != null;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.Navigate<UpdateContactDetailsViewModel, ParameterManageContactDetails>(
                new ParameterManageContactDetails(_viewModel.ContactDetails, (ContactDetailsType)parameter));
        }
    }
}
