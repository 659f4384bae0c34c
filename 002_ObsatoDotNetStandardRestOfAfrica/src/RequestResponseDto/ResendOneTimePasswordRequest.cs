/*
 * Carries only IsRvmp, held as a string rather than a bool.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ResendOneTimePasswordRequest
    {
        public string IsRvmp { get; set; }
    }
}
