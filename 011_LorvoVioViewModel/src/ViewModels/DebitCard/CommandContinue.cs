/*
 * Validates the management screen's form, carries out the screen's card action with the chosen
 * reason and, for a replacement, the chosen branch, then opens the success screen with the
 * action's result message. The reason and branch are read from the tags of the ListItems set by
 * the reason selector and the branch lookup.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.DebitCard;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Sends the confirmed action to the bank and shows its result.
    /// </summary>
    public class CommandContinue : CommandBaseActivityIndicatorAsync
    {
        private readonly DebitCardManagementViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(DebitCardManagementViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Nothing is sent while a reason or the branch is missing; their fields say so.
        /// </summary>
        public override bool MayContinueWithExecute()
        {
            // Validate marks the invalid fields; its message is discarded.
            _viewModel.Form.Validate(out string _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The reason's key, or null while no reason is chosen, as for activation, which has no
            // reason field.
            var reason = ((_viewModel.Reason.Value as ListItem)?.Tag as KeyValueInformation)?.Key;
            // An action of another type runs nothing but still leads to the success screen.
            switch (_viewModel.Action)
            {
                case DebitCardActionFreeze freeze:
                    await freeze.Execute(reason);
                    break;
                case DebitCardActionStopReplace stopReplace:
                    // Only a replacement prepares a BranchLookup, so the branch is read in this
                    // case alone.
                    var branch = (BankBranch)((ListItem)_viewModel.BranchLookup.SelectedBankBranch.Value).Tag;
                    await stopReplace.Execute(reason, branch.Code, branch.Name);
                    break;
                case DebitCardActionActivate activate:
                    await activate.Execute();
                    break;
            }

            // The message travels on the shared parameter so the success screen can show it.
            _viewModel.Parameter.ResultMessage = _viewModel.Action.ExecuteResultMessage;
            await _navigationService.Navigate<SuccessViewModel, ParameterDebitCard>(_viewModel.Parameter);
        }
    }
}
