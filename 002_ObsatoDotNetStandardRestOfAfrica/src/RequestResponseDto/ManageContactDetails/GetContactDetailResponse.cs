/*
 * Returns CntrLst, RefLst, MobileNo and Email; RefBillerReference is an alias for
 * Payment.BillerReference, so RefLst shares its element type with Biller.RefLst.
 */
using RefBillerReference = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment.BillerReference;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ManageContactDetails
{
    public class GetContactDetailResponse
    {
        public Country[] CntrLst { get; set; }
        public RefBillerReference[] RefLst { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
    }
}
