/*
 * Returns one string, AcctName, which is null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS
{
    public class AccountVerificationResponse
    {
        public string AcctName { get; set; }
    }
}
