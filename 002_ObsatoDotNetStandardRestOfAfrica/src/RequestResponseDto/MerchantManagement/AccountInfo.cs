/*
 * Wraps one AccountNumber string and is the type of CashierDetail.AccountsDTO.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class AccountInfo
    {
        public string AccountNumber { get; set; }
    }
}
