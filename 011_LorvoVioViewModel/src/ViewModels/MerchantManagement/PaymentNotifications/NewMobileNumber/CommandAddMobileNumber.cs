/*
 * Adds a notification number through the shared Registration call once the form's rules pass. It
 * then closes the entry screen, so the list screen reappears and reloads.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.NewMobileNumber
{
    /// <summary>
    /// Adds the number once its owner's name and a valid number are given, and returns to the
    /// list of numbers.
    /// </summary>
    public class CommandAddMobileNumber : CommandBaseActivityIndicatorAsync
    {
        public const string AddMobileActionFlag = "ADD_MOBILE";

        private readonly NewMobileNumberViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandAddMobileNumber(NewMobileNumberViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Runs the required and +254 pattern rules so their errors show; only IsValid decides.
            _viewModel.Form.Validate(out _);
            return _viewModel.Form.IsValid;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The name is trimmed but the number is sent as entered, since the pattern already
            // rejects any spaces.
            await Merchant.Service.Registration(new MerchantRegistrationRequest
            {
                ActionFlag = AddMobileActionFlag,
                UserNm = _viewModel.Name.GetValueAsString().Trim(),
                MobilePhone = _viewModel.MobileNumber.GetValueAsString()
            });
            // Reached only if the call does not throw, so a failed add leaves the form open.
            await _navigationService.Close(_viewModel);
        }
    }
}
