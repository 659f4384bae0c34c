/*
 * Debit card operations split into initialise and execute calls, one pair for general management
 * and one pair for limits, plus a PIN reset; every result comes wrapped in a
 * GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IDebitCardManagementService
    {
        Task<GatewayClientResponse<DebitCardInitialiseResponse>> Initialise(DebitCardInitialiseRequest request);
        Task<GatewayClientResponse<DebitCardManagementExecuteResponse>> Execute(DebitCardManagementExecuteRequest request);
        /// <summary>
        /// Uses the same request and response types as Execute, so a PIN reset is built from a
        /// DebitCardManagementExecuteRequest.
        /// </summary>
        Task<GatewayClientResponse<DebitCardManagementExecuteResponse>> ExecuteResetPin(DebitCardManagementExecuteRequest request);
        Task<GatewayClientResponse<DebitCardInitialiseLimitResponse>> InitialiseLimit(DebitCardInitialiseRequest request);
        Task<GatewayClientResponse<DebitCardManagementExecuteResponse>> ExecuteLimit(DebitCardExecuteLimitRequest request);
    }
}
