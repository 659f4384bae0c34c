/*
 * Gathers cashier, account, QR, notification and category data into one response; every array
 * stays null until set.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class MerchantInitializeResponse
    {
        public string BannerContent { get; set; }
        public CashierDetail[] CashierList { get; set; }

        /// <summary>
        /// Only CustActs goes through a custom converter, AccountLongFormCustomConverterArray,
        /// while the other arrays use Json.NET's default handling.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] CustActs { get; set; }
        /// <summary>
        /// BusinessBankingCustomer and QrExpired are plain bools, so a missing value reads as
        /// false.
        /// </summary>
        public bool BusinessBankingCustomer { get; set; }
        public string CompanyName { get; set; }
        public bool QrExpired { get; set; }
        public string MobileNumber { get; set; }
        public string MerchantName { get; set; }
        public QRDetail[] QrList { get; set; }
        public NotificationDetail[] NotificationList { get; set; }
        public Category[] MerchantCategoryCodes { get; set; }
    }
}
