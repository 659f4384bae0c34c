/*
 * Declares a two-call asynchronous flow for transaction limits: an initiate call with no arguments
 * and an execute call.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionLimitManagement;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface ITransactionLimitManagement
	{
		Task<GatewayClientResponse<TransactionLimitInitialiseResponse>> Initiate();
		/// <summary>
		/// Returns the root ExecuteResponse, the same type as the real-time gross settlement
		/// Execute.
		/// </summary>
		Task<GatewayClientResponse<ExecuteResponse>> Execute(TransactionLimitExecuteRequest request);
	}
}
