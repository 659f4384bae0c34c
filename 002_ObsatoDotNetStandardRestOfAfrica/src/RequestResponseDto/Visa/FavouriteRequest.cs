/*
 * Carries VisaFlg and VisaFlow, both strings rather than a bool or an enum.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class FavouriteRequest
    {
        public string VisaFlg { get; set; }

        public string VisaFlow { get; set; }
    }
}
