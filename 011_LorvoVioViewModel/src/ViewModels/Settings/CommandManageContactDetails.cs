/*
 * Settings command that, when run, navigates to the contact details view model without a
 * parameter; the navigation service given at construction is the only state it holds.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.ManageContactDetails;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Settings
{
    /// <summary>
    /// Opens the customer's contact details, where they are viewed and updated.
    /// </summary>
    public class CommandManageContactDetails : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// The base gets an empty string where CommandMenuNavigation passes the menu item's label.
        /// </summary>
        public CommandManageContactDetails(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.Navigate<ViewContactDetailsViewModel>();
        }
    }
}
