/*
 * Sends a business customer's activation to the gateway once the form rules and the terms check
 * pass. It then opens the merchant landing screen and closes the activation screen; the landing
 * screen loads the merchant again when it appears.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;
using LandingViewModel = LorvoVio.ViewModel.ViewModels.MerchantManagement.Landing.LandingViewModel;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantActivation
{
    /// <summary>
    /// Activates the business as a merchant once the form is complete and the terms accepted, and
    /// opens the merchant's screen, which shows that the bank's approval is awaited.
    /// </summary>
    public class CommandActivate : CommandBaseActivityIndicatorAsync
    {
        /// <summary>
        /// Separates this call from REGISTER, ADD_MOBILE and the notification flags, which go
        /// through the same Registration call.
        /// </summary>
        public const string ActivateActionFlag = "ACTIVATE";

        private readonly MerchantActivationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandActivate(MerchantActivationViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate runs every field rule so their errors show; its out result is ignored and
            // IsValid is read instead, and the terms flag must also be set, or nothing is sent.
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid && _viewModel.ShouldValidateTnC;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Unlike registration, no account number is sent. The names are trimmed, and the
            // category code is read from the field's Tag, which must hold a string.
            await Merchant.Service.Registration(new MerchantRegistrationRequest
            {
                ActionFlag = ActivateActionFlag,
                CustomerEntityName = _viewModel.TradingName.GetValueAsString().Trim(),
                MerchantCategoryCode = (string)_viewModel.Category.Tag,
                MerchantCity = _viewModel.City.GetValueAsString().Trim()
            });

            await _navigationService.Navigate<LandingViewModel>();
            // Reached only if the gateway call does not throw, so a failed activation leaves the
            // form open.
            await _navigationService.Close(_viewModel);
        }
    }
}
