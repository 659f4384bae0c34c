/*
 * Shows the two success lines passed in on navigation and offers a close command that returns to
 * the landing screen. Prepare copies the texts and records the end of the recipient management
 * flow in analytics. The flow is therefore logged as ended as soon as this screen is prepared.
 */
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using LorvoVio.Presentation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Success
{
    public class SuccessViewModel : MvxViewModel<ParameterRecipientManagentSuccess>
    {
        // MARK: Public Properties
        public string SuccessText1 { get; private set; }
        public string SuccessText2 { get; private set; }

        public ICommand CloseCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(navigationService);
        }

        public override void Prepare(ParameterRecipientManagentSuccess parameter)
        {
            SuccessText1 = parameter.SuccessText1;
            SuccessText2 = parameter.SuccessText2;
            StateViewModel.Analytics.LogFlowEnd(Flow.RecipientManagement, null);
        }
    }
}
