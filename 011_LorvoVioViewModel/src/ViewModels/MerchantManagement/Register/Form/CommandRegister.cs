/*
 * Registers a new merchant with the gateway once the form and terms checks pass, using the
 * account, trading name, category, city and mobile number from FormViewModel. It then opens the QR
 * code screen with the QR string from the response, flagged as a new registration so that closing
 * it clears the registration screens.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Form
{
    /// <summary>
    /// Registers the customer as a merchant once the form is complete and the terms accepted;
    /// the bank asks for a one-time password first. The new QR code is then shown.
    /// </summary>
    public class CommandRegister : CommandBaseActivityIndicatorAsync
    {
        public const string RegisterActionFlag = "REGISTER";

        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandRegister(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Every rule runs so its errors show; the terms flag is required as well.
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid && _viewModel.ShouldValidateTnC;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var tradingName = _viewModel.TradingName.GetValueAsString().Trim();
            var mobileNumber = _viewModel.MobileNumber.GetValueAsString();
            // The same number is sent as the merchant's phone and as the mobile phone. The casts
            // assume the account field holds a ListItemAccount and the category Tag a string; a
            // value of another type throws InvalidCastException.
            var response = await Merchant.Service.Registration(new MerchantRegistrationRequest
            {
                ActionFlag = RegisterActionFlag,
                AccNo = ((ListItemAccount)_viewModel.RecipientAccount.Value).Account.Number,
                CustomerEntityName = tradingName,
                MerchantCategoryCode = (string)_viewModel.Category.Tag,
                MerchantCity = _viewModel.City.GetValueAsString().Trim(),
                MerchantMobilePhone = mobileNumber,
                MobilePhone = mobileNumber,
                IsCashierProfileRegistered = "N"
            });

            // This screen is not closed here; the QR screen's close, given true, pops back to
            // LandingRootViewModel and opens the landing screen.
            await _navigationService.Navigate<DisplayQRCodeViewModel, ParameterDisplayQRCode>(
                new ParameterDisplayQRCode(tradingName, response.Content.QRRegistration.QrCode, true));
        }
    }
}
