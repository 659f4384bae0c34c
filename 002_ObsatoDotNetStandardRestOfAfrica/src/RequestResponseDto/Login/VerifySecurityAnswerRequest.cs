/*
 * Carries one Sqa string, sent as it is with no checks.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class VerifySecurityAnswerRequest
    {
        public string Sqa { get; set; }
    }
}
