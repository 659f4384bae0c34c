/*
 * Reads and updates one-time password settings asynchronously; the read takes no request and the
 * update returns its own UpdateOtpSettingsResponse type.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IOtpManagementService
    {
        Task<GatewayClientResponse<OtpSettingsResponse>> GetOtpSettings();
        Task<GatewayClientResponse<UpdateOtpSettingsResponse>> UpdateOtpSettings(UpdateOtpSettingsRequest request);
    }
}
