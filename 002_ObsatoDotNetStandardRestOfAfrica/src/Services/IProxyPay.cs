/*
 * Declares the asynchronous proxy-payment calls. Each one returns a Task of GatewayClientResponse
 * that wraps a response type of its own, so the caller awaits the call and reads the result from
 * that wrapper. The interface does not fix any order between the calls.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.ProxyPay;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IProxyPay
	{
		/// <summary>
		/// Both types are written with the ProxyPay namespace because RequestResponseDto, also
		/// imported, has its own ValidateRequest and ValidateResponse. The real-time gross
		/// settlement interface uses those.
		/// </summary>
		Task<GatewayClientResponse<RequestResponseDto.ProxyPay.ValidateResponse>> Validate(RequestResponseDto.ProxyPay.ValidateRequest request);
		/// <summary>
		/// Takes ValidateBaseRequest rather than an execute-specific request type.
		/// </summary>
		Task<GatewayClientResponse<PaymentExecuteResponse>> Execute(ValidateBaseRequest request);
		Task<GatewayClientResponse<RetrieveFavouriteListResponse>> ListFavourites(RetrieveFavouriteListRequest request);
		Task<GatewayClientResponse<RegisteredProxyListResponse>> ListRegisteredProxies();
		Task<GatewayClientResponse<CustomerDetailResponse>> GetCustomerDetails(CustomerDetailRequest request);
		/// <summary>
		/// Returns RegisteredProxyListResponse, the same type as ListRegisteredProxies, so callers
		/// read a proxy list from either call.
		/// </summary>
		Task<GatewayClientResponse<RegisteredProxyListResponse>> ManageProxy(ManageProxyRequest request);
	}
}
