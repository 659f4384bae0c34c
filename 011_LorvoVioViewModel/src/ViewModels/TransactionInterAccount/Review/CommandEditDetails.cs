/*
 * Leaves the review screen without making the transfer. The form's fields and the shared model
 * keep their current values.
 */
using LorvoVio.Presentation.Executables;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Review
{
    /// <summary>
    /// 
    /// </summary>
    public class CommandEditDetails : CommandBaseAsynchronous
    {
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationViewService;
        private readonly ReviewViewModel _viewModel;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationViewService"></param>
        /// <param name="viewModel"></param>
        public CommandEditDetails(MvvmCross.Navigation.IMvxNavigationService navigationViewService, ReviewViewModel viewModel) : base(string.Empty)
        {
            _navigationViewService = navigationViewService;
            _viewModel = viewModel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync(object parameter)
        {
            // Closing the review returns to the screen that navigated to it, which in this flow is
            // the form through CommandNext.
            await _navigationViewService.Close(_viewModel);
        }
    }
}
