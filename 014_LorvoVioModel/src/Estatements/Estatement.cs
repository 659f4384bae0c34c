/*
 * Wraps one e-statement document returned by the gateway. FromResponse builds instances from
 * DocumentInfo records. SaveEstatementPdfDocument later fetches that document's PDF data by
 * DocumentId and writes it into the user's documents folder. The document must be populated before
 * saving, since both the request and the file name come from DocumentId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;

namespace LorvoVio.Model.Estatements
{
    public class Estatement
    {
        public DateTime? StatementDate { get; private set; }  
        public string DocumentId { get; private set; }
        public string PdfDocumentFullFileName { get; private set; }
        public string Name { get; private set; }

        public async Task SaveEstatementPdfDocument()
        {
            var base64PdfData = await GetPdfData();
            var fileService = new FileService(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            // The file is named after DocumentId plus the .pdf extension, and the full path
            // returned by the file service is kept for later use.
            PdfDocumentFullFileName = fileService.SaveFile($"{DocumentId}{Constants.PdfDocumentExtension}", base64PdfData);
        }

        public static Estatement FromResponse(DocumentInfo response)
        {
            var estatement = new Estatement();
            estatement.PopulateFromResponse(response);

            return estatement;
        }

        public static List<Estatement> FromResponse(IEnumerable<DocumentInfo> response)
        {
            return response.Select(FromResponse).ToList();
        }

        private void PopulateFromResponse(DocumentInfo response)
        {
            // A null record yields an Estatement whose properties all stay null.
            if (response == null)
            {
                return;
            }

            // Gateway dates come as yyyy/MM/dd; an unparsable value is logged and leaves
            // StatementDate null.
            StatementDate = GatewayDataConversionsToModel.DateTime("documentInfoDTOList.documentGenratedDate", response.DocumentGeneratedDate, null, "yyyy/MM/dd");

            DocumentId = response.DocumentIdentifier;
            Name = response.DocumentName;

        }
        
        private async Task<string> GetPdfData()
        {
            var request = new EstatementPdfDataRequest(DocumentId);
            var response = await StateGatewayClient.DependencyContainer.Resolve<IEstatementService>().GetEstatementPdfData(request);

            return response.Content.PdfData;
        }
    }
}
