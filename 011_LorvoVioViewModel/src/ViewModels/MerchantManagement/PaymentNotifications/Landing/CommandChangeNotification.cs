using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.Landing
{
    /// <summary>
    /// Removes the number while the list is edited, and otherwise turns its notifications off
    /// when on and on when off; the list is then loaded again.
    /// </summary>
    public class CommandChangeNotification : CommandBaseActivityIndicatorAsync
    {
        private readonly LandingViewModel _viewModel;

        public CommandChangeNotification(LandingViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var contact = (ListItemContact)parameter;
            await Merchant.Service.Registration(new MerchantRegistrationRequest
            {
                ActionFlag = contact.CanDeleteNumber ? "DELETE_MOBILE" : contact.NotificationStatus ? "DISABLE_MOBILE" : "ENABLE_MOBILE",
                MobilePhone = contact.MobileNumber,
                UserNm = contact.ProfileName
            });
            await _viewModel.ReloadAsync();
        }
    }
}
