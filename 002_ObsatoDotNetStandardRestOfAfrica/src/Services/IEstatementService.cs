/*
 * Two asynchronous statement calls: one returns a list for an EstatementListRequest, the other
 * returns PdfDataResponse, the type IPayment's notice download also returns.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IEstatementService
    {
        Task<GatewayClientResponse<EstatementListResponse>> GetEstatementList(EstatementListRequest request);
        Task<GatewayClientResponse<PdfDataResponse>> GetEstatementPdfData(EstatementPdfDataRequest request);
    }
}
