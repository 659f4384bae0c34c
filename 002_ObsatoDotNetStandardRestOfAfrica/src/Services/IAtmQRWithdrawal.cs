/*
 * Declares three asynchronous calls: fetch default accounts for a feature string, validate a QR
 * code, and execute the withdrawal. Each result is wrapped in GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AtmQRWithdrawals;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
  /// <summary>
  /// Service that provides access to the QR code functionality.
  /// </summary>
  public interface IAtmQRWithdrawal
  {

    Task<GatewayClientResponse<DefaultAccountResponse>> DefaultAccountsByFeature(string feature);

    Task<GatewayClientResponse<AtmQRCodeValidateResponse>> Validate(AtmQRCodeValidateRequest request);

    /// <summary>
    /// The qualified name selects the ExecuteRequest from the AtmQRWithdrawals namespace; the
    /// result is a PaymentExecuteResponse.
    /// </summary>
    Task<GatewayClientResponse<PaymentExecuteResponse>> Execute(RequestResponseDto.AtmQRWithdrawals.ExecuteRequest request);
  }
}
