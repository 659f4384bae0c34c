/*
 * Carries out the reviewed transfer and then opens the success screen. It passes on the same
 * parameter, whose model the success screen reads.
 */
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Success;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Review
{
    /// <summary>
    /// 
    /// </summary>
    public class CommandMakeTransfer : CommandBaseActivityIndicatorAsync
    {
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationViewService;
        private readonly ReviewViewModel _viewModel; 

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationViewService"></param>
        /// <param name="viewModel"></param>
        public CommandMakeTransfer(MvvmCross.Navigation.IMvxNavigationService navigationViewService, ReviewViewModel viewModel)
        {
            _viewModel = viewModel;
            _navigationViewService = navigationViewService;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync(object parameter)
        {
            // Awaited first, so the success screen is reached only if executing the transfer
            // completes without throwing.
            await _viewModel.Parameter.InterAccountTransfer.Execute();
            await _navigationViewService.Navigate<SuccessViewModel, ParameterInterAccountTransfer>(_viewModel.Parameter);
        }
    }
}
