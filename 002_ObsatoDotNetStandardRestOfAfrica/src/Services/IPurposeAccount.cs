/*
 * Declares the asynchronous purpose-account calls: opening, closing, listing, details with
 * transactions, and top-up. Each result is wrapped in GatewayClientResponse, and the request types
 * come from the PurposeAccount and InterAccountTransfer namespaces.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IPurposeAccount
	{
		Task<GatewayClientResponse<CreatePurposeAccountResponse>> Open(CreatePurposeAccountRequest request);
		Task<GatewayClientResponse<ClosePurposeAccountResponse>> Close(ClosePurposeAccountRequest request);
		/// <summary>
		/// Takes no request, so any filtering comes from outside this signature.
		/// </summary>
		Task<GatewayClientResponse<PurposeAccountListResponse>> ListAll();
		Task<GatewayClientResponse<PurposeAccountDetailResponse>> GetDetailsAndTransactions(PurposeAccountDetailRequest request);
		/// <summary>
		/// The request is the InterAccountTransfer validate type, not a top-up type from the
		/// PurposeAccount namespace.
		/// </summary>
		Task<GatewayClientResponse<TopupResponse>> Topup(InterAccountValidateRequest request);
	}
}
