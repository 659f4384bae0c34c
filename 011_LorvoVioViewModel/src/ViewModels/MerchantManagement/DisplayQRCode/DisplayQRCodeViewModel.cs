using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode
{
    /// <summary>
    /// The merchant's QR code, for customers to scan and pay, with its trading name. Sharing and
    /// saving the image are the page's, which draws it; they are asked for by message with the
    /// trading name, which names the file.
    /// </summary>
    public class DisplayQRCodeViewModel : MvxViewModel<ParameterDisplayQRCode>
    {
        public const string ShareQRMessage = "ShareQR";
        public const string DownloadQRMessage = "DownloadQR";

        public string TradingName { get; private set; }
        public string QrString { get; private set; }
        public ICommand ShareQRCommand { get; }
        public ICommand DownloadQRCommand { get; }
        public ICommand CloseCommand { get; private set; }

        private readonly IMvxNavigationService _navigationService;

        public DisplayQRCodeViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            ShareQRCommand = new CommandSend(this, ShareQRMessage);
            DownloadQRCommand = new CommandSend(this, DownloadQRMessage);
        }

        public override void Prepare(ParameterDisplayQRCode parameter)
        {
            TradingName = parameter.TradingName;
            QrString = parameter.QrString;
            CloseCommand = new CommandClose(this, _navigationService, parameter.IsNewRegistration);
        }

        private class CommandSend : CommandBaseSynchronous
        {
            private readonly DisplayQRCodeViewModel _viewModel;
            private readonly string _message;

            public CommandSend(DisplayQRCodeViewModel viewModel, string message) : base("")
            {
                _viewModel = viewModel;
                _message = message;
            }

            public override void ExecuteImplementation(object parameter)
            {
                MessagingCenter.Send<object, string>(_viewModel, _message, _viewModel.TradingName);
            }
        }
    }
}
