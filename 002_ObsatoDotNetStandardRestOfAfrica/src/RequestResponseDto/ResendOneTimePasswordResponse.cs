/*
 * Adds no members of its own; everything it holds comes from OneTimePasswordResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ResendOneTimePasswordResponse : OneTimePasswordResponse
    {
        public ResendOneTimePasswordResponse()
        {
        }
    }
}
