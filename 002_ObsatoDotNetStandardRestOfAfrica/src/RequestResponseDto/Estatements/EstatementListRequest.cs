/*
 * An immutable request whose ActNo and AccType are fixed by the constructor, with the actType
 * argument filling AccType and no null checks.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements
{
    public class EstatementListRequest
    {
        public string ActNo { get; }
        public string AccType { get; }

        public EstatementListRequest(string actNo, string actType)
        {
            ActNo = actNo;
            AccType = actType;
        }
    }
}
