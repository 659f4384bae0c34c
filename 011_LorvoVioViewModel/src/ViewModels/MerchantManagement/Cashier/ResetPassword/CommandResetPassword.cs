/*
 * Validating ResetPasswordViewModel.Form gates the call: the reset request goes out only when both
 * entries pass. It carries the cashier's user id and the new password. After the gateway answers,
 * the shared success screen opens with the cashier's login name in its text and the gateway's
 * transaction message.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Success;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.ResetPassword
{
    /// <summary>
    /// Sets the cashier's new password once both entries agree, and tells what the gateway said.
    /// </summary>
    public class CommandResetPassword : CommandBaseActivityIndicatorAsync
    {
        private readonly ResetPasswordViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandResetPassword(ResetPasswordViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate's out result is discarded; IsValid is read after it.
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // If this call throws, the success screen is not opened.
            var response = await Merchant.Service.ResetPassword(new CashierResetPasswordRequest
            {
                MerchantUserId = _viewModel.Cashier.UserId,
                Password = _viewModel.NewPassword.GetValueAsString()
            });

            // When the response has no Content, TxnMsg is null and the success screen gets a null
            // message.
            await _navigationService.Navigate<SuccessViewModel, ParameterCashierSuccess>(new ParameterCashierSuccess(
                Resources.CashierPasswordResetTitle, string.Format(Resources.CashierPasswordResetText, _viewModel.Cashier.LoginName), response.Content?.TxnMsg));
        }
    }
}
