/*
 * Navigates, with no parameter, to the screen that introduces savings goals, and awaits that
 * navigation.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.NewPurposeAccountInformation;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// Opens the introduction to savings goals, from which the first goal is started.
    /// </summary>
    public class CommandAddNewPurposeAccount : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandAddNewPurposeAccount(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.Navigate<NewPurposeAccountInformationViewModel>();
        }
    }
}
