/*
 * MayContinueWithExecute validates CreateViewModel.Form first, so the registration goes out only
 * when every field passes. ExecuteImplementationAsync then sends the username, password, the
 * account number from the merchant's QR details and the trading name. Once the call completes, it
 * opens the shared success screen with texts naming the new cashier.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Success;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Create
{
    /// <summary>
    /// Creates the cashier's login once the form is complete; the gateway refuses a username
    /// that is taken.
    /// </summary>
    public class CommandCreate : CommandBaseActivityIndicatorAsync
    {
        public const string CashierActionFlag = "CASHIER";

        private readonly CreateViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandCreate(CreateViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate is called for its effect on the form; its out result is discarded and
            // IsValid is read afterwards.
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var username = _viewModel.Username.GetValueAsString();
            var merchant = _viewModel.Merchant;
            // If this call throws, the navigation below is not reached. AccNo is null when the
            // merchant has no Qr.
            await Merchant.Service.Registration(new MerchantRegistrationRequest
            {
                ActionFlag = CashierActionFlag,
                IsCashierProfileRegistered = "Y",
                UserNm = username,
                Pass = _viewModel.Password.GetValueAsString(),
                AccNo = merchant.Qr?.AccountNumber,
                CustomerEntityName = merchant.TradingName
            });

            // CashierCreatedText is formatted with the username as {0} and the trading name as
            // {1}.
            await _navigationService.Navigate<SuccessViewModel, ParameterCashierSuccess>(new ParameterCashierSuccess(
                Resources.CashierCreatedTitle, string.Format(Resources.CashierCreatedText, username, merchant.TradingName), Resources.CashierCreatedMessage));
        }
    }
}
