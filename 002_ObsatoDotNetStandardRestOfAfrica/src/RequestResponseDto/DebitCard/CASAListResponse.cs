/*
 * Carries one settable array, SrcLst, of AccountLongFormCASA entries, which is null until
 * assigned.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class CASAListResponse
    {
        public AccountLongFormCASA[] SrcLst { get; set; }
    }
}
