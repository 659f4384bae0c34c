using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.LogoutSummary;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.QRPayment;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;
using DisplayQRCodeViewModel = LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode.DisplayQRCodeViewModel;
using QRPaymentFormViewModel = LorvoVio.ViewModel.ViewModels.QRPayment.Form.FormViewModel;

namespace LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Landing
{
    /// <summary>
    /// A merchant login's home tab: it scans a customer's QR code to receive a payment, or shows
    /// the merchant's own QR code for a customer to scan (which can be saved or shared), and logs
    /// out. A cashier, who does not manage the merchant, has no QR code to show.
    /// </summary>
    public class LandingViewModel : MvxViewModel
    {
        private string _accountHolderName;
        private string _qrString;
        private bool _isQRCodeVisible;

        public LandingViewModel(IMvxNavigationService navigationService)
        {
            LogoutCommand = new CommandNavigate(() => navigationService.Navigate<LogoutSummaryViewModel>());
            QRScanCommand = new CommandNavigate(async () =>
            {
                var qrCode = await QRCodeScanner.ScanAsync();
                if (qrCode != null)
                {
                    await navigationService.Navigate<QRPaymentFormViewModel, string>(qrCode);
                }
            });
            ShowQRCommand = new CommandNavigate(() =>
            {
                IsQRCodeVisible = true;
                return Task.CompletedTask;
            });
            DownloadQRCommand = new CommandNavigate(() => Send(DisplayQRCodeViewModel.DownloadQRMessage));
            ShareQRCommand = new CommandNavigate(() => Send(DisplayQRCodeViewModel.ShareQRMessage));
        }

        /// <summary>
        /// The tabbed page the tab is on, which the page hands over when it first appears.
        /// </summary>
        public TabbedPage LandingRootPage { get; set; }

        public string AccountHolderName
        {
            get => _accountHolderName;
            private set => SetProperty(ref _accountHolderName, value);
        }

        /// <summary>
        /// The merchant's QR code; null for a cashier.
        /// </summary>
        public string QrString
        {
            get => _qrString;
            private set => SetProperty(ref _qrString, value);
        }

        public bool IsQRCodeVisible
        {
            get => _isQRCodeVisible;
            private set
            {
                SetProperty(ref _isQRCodeVisible, value);
                RaisePropertyChanged(nameof(IsQRScannerVisible));
            }
        }

        public bool IsQRScannerVisible => !IsQRCodeVisible;

        public ICommand LogoutCommand { get; }
        public ICommand QRScanCommand { get; }
        public ICommand ShowQRCommand { get; }
        public ICommand DownloadQRCommand { get; }
        public ICommand ShareQRCommand { get; }

        public override async Task Initialize()
        {
            await base.Initialize();
            AccountHolderName = StateModel.AccountHolder?.FullName;
            try
            {
                var merchant = await Merchant.LoadAsync();
                AccountHolderName = merchant.TradingName ?? AccountHolderName;
                QrString = merchant.IsApproved ? merchant.Qr.QrCode : null;
            }
            catch (GatewayException)
            {
                // A cashier does not manage the merchant, so the gateway gives it no merchant.
            }
        }

        private Task Send(string message)
        {
            MessagingCenter.Send<object, string>(this, message, AccountHolderName);
            return Task.CompletedTask;
        }
    }
}
