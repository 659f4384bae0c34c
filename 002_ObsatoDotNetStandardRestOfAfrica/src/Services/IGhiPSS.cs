/*
 * Three asynchronous calls: a bank lookup returning BankBranchListResponse, the type IInquiry's
 * list calls also return, an account verification, and a mobile network operator update.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IGhiPSS
    {
        Task<GatewayClientResponse<BankBranchListResponse>> BankLookup(BankLookupRequest request);
        Task<GatewayClientResponse<AccountVerificationResponse>> AccountVerification(AccountVerificationRequest request);
        Task<GatewayClientResponse<UpdateMobileNetworkOperatorResponse>> UpdateMobileNetworkOperator(UpdateMobileNetworkOperatorRequest request);
    }
}
