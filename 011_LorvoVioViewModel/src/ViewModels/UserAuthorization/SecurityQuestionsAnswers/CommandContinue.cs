/*
 * Submits the security-question answers and moves to the success screen. Only non-blank answers
 * are sent. They go as one string of "id:answer" pairs separated by semicolons. The success texts
 * are set on the shared parameter before navigating, and execution is allowed only once the form
 * validates.
 */
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Success;
using MvvmCross.Navigation;
using System.Linq;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.SecurityQuestionsAnswers
{
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly SecurityQuestionsViewModel _viewModel;

        public CommandContinue(
            SecurityQuestionsViewModel viewModel,
            IMvxNavigationService navigationService)
            : base(string.Empty)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public async override Task ExecuteImplementationAsync(object parameter)
        {
            // Blank or whitespace-only answers are left out, so unanswered questions are never
            // sent.
            var answeredQuestions
                = from x in _viewModel.SecurityQuestions
                  where !string.IsNullOrWhiteSpace(x.AnswerText)
                  select x;
            // For example, question 1 answered "blue" and question 4 answered "cat" give
            // "1:blue;4:cat", since a whole double prints without decimals.
            string answers
                = string.Join(";", answeredQuestions.Select(x => $"{x.QuestionID}:{x.AnswerText}"));

            await _viewModel.ParameterUserAuthorization.UserAuthorisation.SetSecurityQuestionsAnswers(answers);

            // SuccessViewModel reads these from the parameter, and for non-business accounts it
            // also shows SuccessText2.
            _viewModel.ParameterUserAuthorization.SuccessText1 = Resources.UserAuthorizationFlowRegistrationSuccessText1;
            _viewModel.ParameterUserAuthorization.SuccessText2 = Resources.UserAuthorizationFlowRegistrationSuccessText2;
            await _navigationService.Navigate<SuccessViewModel, ParameterUserAuthorization>(_viewModel.ParameterUserAuthorization);
        }

        public override bool MayContinueWithExecute()
        {
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }
    }
}
