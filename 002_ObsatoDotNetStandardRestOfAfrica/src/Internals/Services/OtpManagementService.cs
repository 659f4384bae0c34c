/*
 * Reads and updates the OTP settings through the gateway. GetOtpSettings sends only the client
 * details under OP0145. UpdateOtpSettings flattens its request with RequestHelper before adding
 * those details and sends under OP0146. Both go through the shared RequestManager with Key for
 * both crypto methods and the environment URL.
 */
using System;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services {
  internal class OtpManagementService : ServiceBase, IOtpManagementService {
    /// <inheritdoc />
    public OtpManagementService(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) : base(
      requestManager, gatewayClientInformation, environment) {
    }

    public Task<GatewayClientResponse<OtpSettingsResponse>> GetOtpSettings() {
      // The dictionary type is written in full because this file does not import
      // System.Collections.Generic.
      var requestParams = new System.Collections.Generic.Dictionary<string, string>();
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<OtpSettingsResponse>("OP0145", requestParams,
         RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }
    
    /// <summary>
    /// Returns the send task unawaited, so a failure in GetStringDictionary or IncludeInformation
    /// is thrown from this call itself rather than stored in the task.
    /// </summary>
    public Task<GatewayClientResponse<UpdateOtpSettingsResponse>> UpdateOtpSettings(UpdateOtpSettingsRequest request) {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<UpdateOtpSettingsResponse>("OP0146", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }
  }
}
