/*
 * Reads the current status from CashierDetailViewModel and picks the gateway update type and the
 * status that follows it. It then sends the update, and writes the new status back only after the
 * call completes. If the call throws, the screen keeps the status it had.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Detail
{
    /// <summary>
    /// The change the button offers for the cashier's status: an active cashier is deactivated,
    /// an inactive one activated and a blocked one unblocked, which makes it active.
    /// </summary>
    public class CommandUpdateCashierStatus : CommandBaseActivityIndicatorAsync
    {
        private readonly CashierDetailViewModel _viewModel;

        public CommandUpdateCashierStatus(CashierDetailViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var status = _viewModel.CashierStatus;
            // Any status other than INACTIVE or BLOCKED, None included, is treated as active:
            // ACTIVE gives ("DEACTIVATE", INACTIVE), and BLOCKED gives ("UNBLOCK", ACTIVE).
            var (updateType, newStatus) = status == CashierStatus.INACTIVE ? ("ACTIVATE", CashierStatus.ACTIVE)
                : status == CashierStatus.BLOCKED ? ("UNBLOCK", CashierStatus.ACTIVE)
                : ("DEACTIVATE", CashierStatus.INACTIVE);
            // OriginalUpdateType carries the status before the change as its enum name, for
            // example "BLOCKED" for an unblock.
            await Merchant.Service.UpdateCashier(new UpdateCashierRequest
            {
                UpdateType = updateType,
                OriginalUpdateType = status.ToString(),
                MerchantUserId = _viewModel.Cashier.UserId,
                AccountNo = _viewModel.Cashier.AccountsDTO?.AccountNumber,
                DeactivateQRFlag = "N"
            });
            _viewModel.CashierStatus = newStatus;
        }
    }
}
