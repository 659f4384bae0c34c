/*
 * Asynchronous lookup calls: an account lookup, several bank, branch and city lists, an employer
 * list and a negotiated rate, each wrapped in a GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IInquiry
    {
        Task<GatewayClientResponse<InquiryObsatoAccountLookupResponse>> ObsatoAccountLookup(InquiryObsatoAccountLookupRequest request);
        /// <summary>
        /// ObsatoBranchList, CountyCityList, CityBankList and CityBankBranchList all return
        /// BankBranchListResponse, so one result type serves four lists; only the two city calls
        /// take a request.
        /// </summary>
        Task<GatewayClientResponse<BankBranchListResponse>> ObsatoBranchList();
        Task<GatewayClientResponse<BankBranchListResponse>> CountyCityList();
        Task<GatewayClientResponse<BankBranchListResponse>> CityBankList(InquiryCityBankListRequest request);
        Task<GatewayClientResponse<BankBranchListResponse>> CityBankBranchList(InquiryCityBankBranchListRequest request);
        Task<GatewayClientResponse<InquiryEmployerListResponse>> EmployerList(InquiryEmployerRequest request);
        Task<GatewayClientResponse<InquiryNegotiatedRateResponse>> GetNegotiatedRate(InquiryNegotiatedRateRequest request);
    }
}
