using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard.ManageLimits
{
    /// <summary>
    /// Sends the card's limits to the bank and shows the result.
    /// </summary>
    public class CommandUpdateManageLimits : CommandBaseActivityIndicatorAsync
    {
        private readonly ManageLimitsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandUpdateManageLimits(ManageLimitsViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Nothing is sent while a limit is empty or outside its range; its field says so.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _viewModel.Action.Execute(_viewModel.GetLimits());
            _viewModel.Parameter.ResultMessage = _viewModel.Action.ExecuteResultMessage;
            await _navigationService.Navigate<SuccessViewModel, ParameterDebitCard>(_viewModel.Parameter);
        }
    }
}
