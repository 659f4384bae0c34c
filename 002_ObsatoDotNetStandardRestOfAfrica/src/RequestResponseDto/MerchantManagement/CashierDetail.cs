/*
 * Four strings plus an AccountInfo in AccountsDTO; AccountsDTO can be null, so reading its
 * AccountNumber needs a null check.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class CashierDetail
    {
        public string LoginName { get; set; }
        public string Status { get; set; }
        public string UserId { get; set; }
        public string CustomerID { get; set; }
        public AccountInfo AccountsDTO { get; set; }
    }
}
