/*
 * Declares three asynchronous calls for a one-off transfer: initialise, validate, execute. Each
 * has its own request and response types.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
	public interface ITransferOnceOff
	{
		/// <summary>
		/// Needs a request from the first step onwards, unlike the parameterless Initialize of the
		/// other transfer flows.
		/// </summary>
		Task<GatewayClientResponse<TransferOnceOffInitializeResponse>> Initialize(TransferOnceOffInitializeRequest request);
		Task<GatewayClientResponse<TransferOnceOffValidateResponse>> Validate(TransferOnceOffValidateRequest request);
		Task<GatewayClientResponse<TransferOnceOffExecuteResponse>> Execute(TransferOnceOffExecuteRequest request);
	}
}
