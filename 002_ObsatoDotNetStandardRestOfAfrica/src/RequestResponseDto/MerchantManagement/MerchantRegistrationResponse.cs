/*
 * Extends OneTimePasswordResponse with a UserId string and a single QRDetail.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class MerchantRegistrationResponse : OneTimePasswordResponse
    {
        public string UserId { get; set; }
        public QRDetail QRRegistration { get; set; }
    }
}
