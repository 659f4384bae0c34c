/*
 * Seven strings for one QR entry; QrExpiryDate is text, so any expiry test needs the caller to
 * parse it, and QrStatus and RegistrationStatus are separate fields.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.MerchantManagement
{
    public class QRDetail
    {
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string QrCode { get; set; }
        public string QrExpiryDate { get; set; }
        public string CustomerNumber { get; set; }
        public string RegistrationStatus { get; set; }
        public string QrStatus { get; set; }
    }
}
