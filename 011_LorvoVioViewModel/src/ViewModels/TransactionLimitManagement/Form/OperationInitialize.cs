/*
 * Loads the account holder's transaction limits into the form view model. It awaits Initiate,
 * copies the update permission and notification message, and picks an out-of-range warning from
 * the country settings. It then builds one list item per limit and registers their fields with the
 * form. AddFormFieldToForm runs only when the list is non-empty; otherwise TransactionLimitItems
 * stays null.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Resources;

namespace LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Form
{
    internal class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;

        public OperationInitialize(FormViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.AccountHolderTransactionLimit.Initiate();

            // Copied before the list items are built, because each item takes this flag in its
            // constructor.
            _viewModel.CanUpdateLimit = _viewModel.AccountHolderTransactionLimit.CanUpdateLimit;
            _viewModel.NotificationMessage = _viewModel.AccountHolderTransactionLimit.NotificationMessage;

            // When the current limit is not above the maximum, the warning is left unset.
            if (_viewModel.AccountHolderTransactionLimit.IsCurrentLimitGreaterThanMaximumLimit)
            {
                _viewModel.CurrentLimitOutsideOfPermittedAmountNotificationMessage =
                    Model.StateModel.CountryCustomisation.CanContactCenterToUpdateLimits ?
                        TransactionsViewModelResources.TransactionLimitCanContactCenterToUpdateLimitsNotificationMessage
                        : TransactionsViewModelResources.TransactionLimitMustVisitCenterToUpdateLimitNotificationMessage;
            }

            if (!_viewModel.AccountHolderTransactionLimit.TransactionLimits.IsNullOrEmpty())
            {
                _viewModel.TransactionLimitItems = _viewModel.AccountHolderTransactionLimit.TransactionLimits.Select(
                    (x, idx) =>
                    {
                        return new ListItemTransactionLimit(_viewModel.AccountHolderTransactionLimit.TransactionLimits[idx],
                                                  _viewModel.CanUpdateLimit);
                    })
                    .ToList();
                _viewModel.AddFormFieldToForm();
            }

            // Always active for non-administrators; for portfolio administrators, active only when
            // they cannot update limits.
            _viewModel.IsNotificationMessageControlActive = StateModel.AccountHolder.CanAdministerPortfolio ? !_viewModel.CanUpdateLimit : true;
        }
    }
}
