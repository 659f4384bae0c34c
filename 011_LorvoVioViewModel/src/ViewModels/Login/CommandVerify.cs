using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// Sends the answer to the security question; a wrong answer is refused with the bank's
    /// message and the question stays to be answered again.
    /// </summary>
    public class CommandVerify : CommandBaseActivityIndicatorAsync
    {
        private readonly SecurityQuestionViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandVerify(SecurityQuestionViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var accountHolder = await StateModel.Authentication.VerifySecurityAnswerAsync(_viewModel.Answer.GetValueAsString());

            await LoginNavigation.ContinueAfterSecondFactorAsync(_navigationService, accountHolder.NeedsTermsApproval);
        }
    }
}
