/*
 * Carries PdfData as one string; nothing here decodes it.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class PdfDataResponse
    {
        public string PdfData { get; set; }
    }
}
