/*
 * Prepare takes the list entry chosen on the landing screen, keeps its CashierDetail and sets
 * CashierStatus. That setter also refreshes the display text in Status. CommandUpdateCashierStatus
 * reads CashierStatus and writes it back after the gateway call, so the label follows the change
 * without a reload. The reset command passes the same CashierDetail on to the reset screen.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.ResetPassword;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Detail
{
    /// <summary>
    /// One cashier: its username and status, its password reset, and the button that activates,
    /// deactivates or unblocks it as its status allows.
    /// </summary>
    public class CashierDetailViewModel : MvxViewModel<ListItemCashier>
    {
        private CashierStatus _cashierStatus;
        private string _status;

        public CashierDetail Cashier { get; private set; }
        /// <summary>
        /// Null until Prepare has set Cashier.
        /// </summary>
        public string Username => Cashier?.LoginName;

        public string Status
        {
            get => _status;
            private set => SetProperty(ref _status, value);
        }

        public CashierStatus CashierStatus
        {
            get => _cashierStatus;
            set
            {
                SetProperty(ref _cashierStatus, value);
                // Recomputed on every set, even when the status has not changed.
                Status = StatusText(value);
            }
        }

        public ICommand ResetPasswordCommand { get; }
        public ICommand UpdateCashierStatusCommand { get; }

        public CashierDetailViewModel(IMvxNavigationService navigationService)
        {
            // The lambda reads Cashier only when it runs, so it passes the cashier set by Prepare
            // rather than the null present at construction.
            ResetPasswordCommand = new CommandNavigate(() => navigationService.Navigate<ResetPasswordViewModel, CashierDetail>(Cashier));
            UpdateCashierStatusCommand = new CommandUpdateCashierStatus(this);
        }

        public override void Prepare(ListItemCashier cashier)
        {
            Cashier = cashier.Cashier;
            CashierStatus = cashier.Status;
        }

        private static string StatusText(CashierStatus status)
        {
            switch (status)
            {
                case CashierStatus.ACTIVE:
                    return Resources.CashierStatusActive;
                case CashierStatus.INACTIVE:
                    return Resources.CashierStatusInactive;
                case CashierStatus.BLOCKED:
                    return Resources.CashierStatusBlocked;
                default:
                    // A status without its own text, such as None, shows the enum member's name.
                    return status.ToString();
            }
        }
    }
}
