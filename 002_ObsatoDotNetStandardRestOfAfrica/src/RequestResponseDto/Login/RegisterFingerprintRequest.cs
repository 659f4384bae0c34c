/*
 * Five settable strings; UnregisterFingerprintRequest inherits all of them, so any change here
 * changes that request too.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class RegisterFingerprintRequest
    {
        public string UsrNam { get; set; }
        public string AppInstanceId { get; set; }
        public string IsRvmp { get; set; }
        public string DeviceSecret { get; set; }
        public string TxnTyp { get; set; }
    }
}
