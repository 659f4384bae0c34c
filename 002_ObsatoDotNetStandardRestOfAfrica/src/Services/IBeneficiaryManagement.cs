/*
 * Declares asynchronous calls to list, inspect, delete, add, review and save beneficiaries, each
 * wrapped in GatewayClientResponse. GetRecipientList and GetRecipientTypeDetail take no arguments
 * and return the same BeneficiaryListResponse type.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
  public interface IBeneficiaryManagement
  {
    Task<GatewayClientResponse<BeneficiaryListResponse>> GetRecipientList();

    Task<GatewayClientResponse<RecipientDetailResponse>> GetRecipientDetail(RecipientDetailsRequest request);

    Task<GatewayClientResponse<BeneficiaryListResponse>> GetRecipientTypeDetail();

    Task<GatewayClientResponse<BeneficiaryDeleteResponse>> DeleteBeneficiary(BeneficiaryDeleteRequest request);

    Task<GatewayClientResponse<BeneficiaryAddResponse>> AddNewBeneficiary(BeneficiaryAddRequest request);

    /// <summary>
    /// Returns RecipientDetailResponse, the same type as GetRecipientDetail, whereas add and save
    /// each use their own request and response types.
    /// </summary>
    Task<GatewayClientResponse<RecipientDetailResponse>> ReviewNewBeneficiary(BeneficiaryReviewRequest request);

    Task<GatewayClientResponse<BeneficiarySaveResponse>> SaveNewBeneficiary(BeneficiarySaveRequest request);
  }
}
