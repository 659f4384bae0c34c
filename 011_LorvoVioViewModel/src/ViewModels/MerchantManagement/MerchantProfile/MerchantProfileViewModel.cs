using System.Linq;
using LorvoVio.Model;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantProfile
{
    /// <summary>
    /// The merchant's details: its trading name, the account payments go into, the number that
    /// gets a message for each payment (and whether it is on), and who owns the profile.
    /// </summary>
    public class MerchantProfileViewModel : MvxViewModel<Merchant>
    {
        public string MerchantName { get; private set; }
        public string ReceivingAccount { get; private set; }
        public string MobileNumber { get; private set; }
        public string MainProfileUser { get; private set; }
        public bool IsReceiveNotificationToggled { get; set; }

        public override void Prepare(Merchant merchant)
        {
            var account = merchant.ReceivingAccount;
            MerchantName = merchant.TradingName;
            ReceivingAccount = account == null ? merchant.Qr.AccountNumber : $"{account.Description} {account.MaskedNumber}";
            MobileNumber = merchant.Response.MobileNumber;
            MainProfileUser = StateModel.AccountHolder.FullName;
            IsReceiveNotificationToggled = merchant.Response.NotificationList?.Any(number => number.MobileNumber == MobileNumber && number.NotificationFlag == "Y") == true;
        }
    }
}
