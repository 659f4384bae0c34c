/*
 * Prefix, MobileNo and Email travel as separate strings; nothing here joins or validates them.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ManageContactDetails
{
    public class ContactDetailsUpdateRequest
    {
        public string Prefix { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
    }
}
