/*
 * Declares asynchronous calls for listing transaction authorisations, reading one in detail and
 * acting on one. Each takes its own request type and returns a response wrapped in
 * GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface ITransactionAuthorisationService
	{
		Task<GatewayClientResponse<TransactionAuthorisationListResponse>> GetTransactionAuthorisationList(TransactionAuthorisationListRequest request);
		Task<GatewayClientResponse<TransactionAuthorisationDetailResponse>> GetTransactionAuthorisationDetail(TransactionAuthorisationDetailRequest request);
		/// <summary>
		/// The action carried out is decided entirely by the request, since no other parameter is
		/// passed.
		/// </summary>
		Task<GatewayClientResponse<TransactionAuthorisationActionResponse>> TransactionAuthorisationAction(TransactionAuthorisationActionRequest request);
	}
}
