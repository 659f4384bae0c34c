/*
 * One entry of LogoutResponse.SsnActvLst, with TxnTyp, TxnTm, Sta and RefNo all kept as strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class SessionActivityListItem
    {
        public string TxnTyp { get; set; }
        public string TxnTm { get; set; }
        public string Sta { get; set; }
        public string RefNo { get; set; }
    }
}
