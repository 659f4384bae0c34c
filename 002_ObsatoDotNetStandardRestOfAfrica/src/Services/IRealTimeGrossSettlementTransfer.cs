/*
 * Declares four asynchronous calls named as the stages of a transfer: initialise, select recipient
 * and source account, validate, execute. All the types come from the root RequestResponseDto
 * namespace, and the interface itself enforces no order.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface IRealTimeGrossSettlementTransfer
	{
		Task<GatewayClientResponse<InitializeResponse>> Initialize();
		Task<GatewayClientResponse<SelectRecipientAndFromAccountResponse>> SelectRecipientAndFromAccount(SelectRecipientAndFromAccountRequest request);
		Task<GatewayClientResponse<ValidateResponse>> Validate(ValidateRequest request);
		Task<GatewayClientResponse<ExecuteResponse>> Execute(ExecuteRequest request);
	}
}
