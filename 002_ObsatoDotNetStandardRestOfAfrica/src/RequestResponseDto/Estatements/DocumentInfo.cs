/*
 * Three string values for one document; DocumentGeneratedDate stays unparsed text, so no date
 * check happens here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements
{
    public class DocumentInfo
    {
        public string DocumentGeneratedDate { get; set; }
        public string DocumentIdentifier { get; set; }
        public string DocumentName { get; set; }
    }
}
