using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.Landing
{
    /// <summary>
    /// A number that gets a message for each payment: whose it is and whether it is on. Its
    /// command, with the item as parameter, removes it while the list is edited and turns it on or
    /// off otherwise; the merchant's own number cannot be removed.
    /// </summary>
    public class ListItemContact : NotifyPropertyChanged
    {
        private bool _canDeleteNumber;

        public NotificationDetail Notification { get; }
        public string ProfileName => Notification.Name;
        public string MobileNumber => Notification.MobileNumber;
        public bool NotificationStatus => Notification.NotificationFlag == "Y";
        public bool IsMerchantNumber { get; }
        public ICommand Command { get; }
        public ListItemContact CommandParameter => this;

        public bool CanDeleteNumber
        {
            get => _canDeleteNumber;
            set => SetField(ref _canDeleteNumber, value);
        }

        public ListItemContact(NotificationDetail notification, bool isMerchantNumber, ICommand command)
        {
            Notification = notification;
            IsMerchantNumber = isMerchantNumber;
            Command = command;
        }
    }
}
