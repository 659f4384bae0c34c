/*
 * An asynchronous transfer between accounts exposed as a parameterless Initialize, a Validate
 * taking InterAccountValidateRequest, and an Execute.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IInterAccountTransfer
    {
        Task<GatewayClientResponse<InterAccountInitializeResponse>> Initialize();
        Task<GatewayClientResponse<InterAccountValidateResponse>> Validate(InterAccountValidateRequest request);
        /// <summary>
        /// Its result type, TransferObsatoExecuteResponse, differs from the ExecuteResponse that
        /// IInternationalTransfer.Execute returns.
        /// </summary>
        Task<GatewayClientResponse<TransferObsatoExecuteResponse>> Execute(ExecuteRequest request);
    }
}
