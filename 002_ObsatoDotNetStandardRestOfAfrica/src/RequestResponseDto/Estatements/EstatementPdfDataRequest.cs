/*
 * An immutable request carrying one DocId, fixed at construction with no validation or null check.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements
{
    public class EstatementPdfDataRequest
    {
        public string DocId { get; }

        public EstatementPdfDataRequest(string docId)
        {
            DocId = docId;
        }
    }
}
