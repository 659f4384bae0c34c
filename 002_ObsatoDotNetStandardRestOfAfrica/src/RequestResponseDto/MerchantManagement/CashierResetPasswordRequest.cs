/*
 * Pairs a Password string with MerchantUserId; nothing here checks either value.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class CashierResetPasswordRequest
    {
        public string Password { get; set; }
        public string MerchantUserId { get; set; }
    }
}
