/*
 * Validates or resends a one-time password; validation returns a GatewayClientResponse of object,
 * so only the resend call declares a typed payload.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IOneTimePassword
    {
        Task<GatewayClientResponse<object>> ValidateOneTimePassword(ValidateOneTimePasswordRequest request);
        Task<GatewayClientResponse<OneTimePasswordResponse>> ResendOneTimePassword(ResendOneTimePasswordRequest request);
    }
}
