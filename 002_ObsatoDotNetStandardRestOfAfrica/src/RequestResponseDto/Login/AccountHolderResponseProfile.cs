/*
 * Five strings; LastLgnTm, LastFlLgnTm and UnrdMsgCnt stay unparsed text, and only custFullNam
 * starts lowercase.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class AccountHolderResponseProfile
    {
        public string CustNam { get; set; }
        public string custFullNam { get; set; }
        public string LastLgnTm { get; set; }
        public string UnrdMsgCnt { get; set; }
        public string LastFlLgnTm { get; set; }
    }
}
