/*
 * Deletes the recipient shown on the details screen once the user confirms in an alert, then
 * refreshes the recipient list and moves to the success screen. The command itself only asks for
 * confirmation. The delete, reload and navigation run in a separate operation, which is created
 * only when the alert's awaited result is true. Both classes reach the recipient through the
 * details view model's Parameter, so that parameter must be prepared before the command runs.
 */
using System;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;
using MvvmCross.Navigation;
using LorvoVio.Model.RecipientManagement;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.Success;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails
{
    public class CommandDelete : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationViewService;
        private readonly RecipientDetailsViewModel _viewModel;
        private readonly IAlert _alert;

        public CommandDelete(IMvxNavigationService navigationViewService, RecipientDetailsViewModel viewModel, IAlert alert) : base("")
        {
            _alert = alert;
            _viewModel = viewModel;
            _navigationViewService = navigationViewService;
        }

        // MARK: Public Methods
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The title and message come from this folder's resources and the two button labels
            // from the shared view-model resources. A false result leaves the recipient untouched,
            // and nothing further runs.
            if (await _alert.Show(Resources.RecipientDetailsAlertTitleWhenConfirmDeleteRecipient, Resources.RecipientDetailsAlertMessageWhenConfirmDeleteRecipient, LorvoVio.ViewModel.Resources.ViewModelResources.CancelLabel, LorvoVio.ViewModel.Resources.ViewModelResources.DeleteLabel))
            {
                OperationDeleteRecipient operation = new OperationDeleteRecipient(_navigationViewService, _viewModel)
                {
                    ShowActivityIndicator = true
                };

                await operation.ExecuteAsync();
            }
        }
    }

    /// <summary>
    /// Runs the deletion steps in a fixed order: delete by the stored payee id, reload the list,
    /// then navigate. An exception from either of the first two awaits stops the sequence before
    /// navigation.
    /// </summary>
    public class OperationDeleteRecipient : OperationBaseAsynchronous
    {
        private readonly RecipientDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;


        public OperationDeleteRecipient(IMvxNavigationService navigationService, RecipientDetailsViewModel viewModel)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

         // MARK: Public Methods
        public override async Task ExecuteImplementationAsync()
        {
            // PayeeId is read from the same model that performs the delete, so the recipient
            // removed is the one loaded into this details screen.
            await _viewModel.Parameter.RecipientManagement.DeleteRecipient( _viewModel.Parameter.RecipientManagement.PayeeId);
            // The list is fetched again before navigating, so the model holds a freshly loaded
            // recipient list by the time the success screen appears.
            await _viewModel.Parameter.RecipientManagement.GetRecipientList();

            // The success screen receives two lines: the delete-specific text first and the
            // general recipient-management text second.
            ParameterRecipientManagentSuccess parameter = new ParameterRecipientManagentSuccess(Resources.DeleteRecipientSuccessText, Resources.RecipientManagementSuccessText);
            await _navigationService.Navigate<SuccessViewModel, ParameterRecipientManagentSuccess>(parameter);
        }
    }
}
