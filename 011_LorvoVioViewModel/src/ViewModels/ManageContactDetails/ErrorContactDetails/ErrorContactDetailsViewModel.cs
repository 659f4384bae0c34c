using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.Settings;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails.ErrorContactDetails
{
    /// <summary>
    /// Tells a customer whose contact details a feature needs that they are missing; Continue
    /// opens the contact details, where they are added.
    /// </summary>
    public class ErrorContactDetailsViewModel : MvxViewModel
    {
        public ICommand ContinueCommand { get; }

        public ErrorContactDetailsViewModel(IMvxNavigationService navigationService)
        {
            ContinueCommand = new CommandManageContactDetails(navigationService);
        }
    }
}
