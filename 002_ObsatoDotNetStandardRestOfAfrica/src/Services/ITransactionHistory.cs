/*
 * Declares two asynchronous calls that read transaction history as a list or in detail. Each
 * result is wrapped in GatewayClientResponse.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface ITransactionHistory
	{
		Task<GatewayClientResponse<TransactionHistoryResponse>> GetTransactionHistory(TransactionHistoryRequest request);
		/// <summary>
		/// Uses the same TransactionHistoryRequest as GetTransactionHistory, so the request type
		/// must carry what selects a single transaction.
		/// </summary>
		Task<GatewayClientResponse<TransactionHistoryDetailsResponse>> GetTransactionDetails(TransactionHistoryRequest request);
	}
}
