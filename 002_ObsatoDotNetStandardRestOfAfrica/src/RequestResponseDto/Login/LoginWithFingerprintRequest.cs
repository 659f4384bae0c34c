/*
 * Four strings; isRvmp starts lowercase here, while RegisterFingerprintRequest spells it IsRvmp,
 * so the two names differ by case.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class LoginWithFingerprintRequest
    {
        public string UsrNam { get; set; }
        public string AppInstanceId { get; set; }
        public string isRvmp { get; set; }
        public string DeviceSecret { get; set; }
    }
}
