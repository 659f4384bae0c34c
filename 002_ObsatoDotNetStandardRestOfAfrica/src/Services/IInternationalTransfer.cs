/*
 * Four asynchronous transfer calls, declared in the order Initialize, recipient and source account
 * selection, Validate and Execute, each returning a GatewayClientResponse around its own response
 * type.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IInternationalTransfer
    {
        Task<GatewayClientResponse<InitializeResponse>> Initialize();
        Task<GatewayClientResponse<SelectRecipientAndFromAccountResponse>> SelectRecipientAndFromAccount(SelectRecipientAndFromAccountRequest request);
        Task<GatewayClientResponse<ValidateResponse>> Validate(ValidateRequest request);
        Task<GatewayClientResponse<ExecuteResponse>> Execute(ExecuteRequest request);
    }
}
