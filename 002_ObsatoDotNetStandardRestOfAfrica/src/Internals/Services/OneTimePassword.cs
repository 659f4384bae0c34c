/*
 * Sends the two one-time-password calls to the gateway: resending a code under OP0103 and
 * validating one under OP0107. Both flatten their request into a string dictionary with
 * RequestHelper and let GatewayClientInformation add client details. Both then send through the
 * shared RequestManager with Key for both crypto methods and the environment URL.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
  internal class OneTimePassword : ServiceBase, IOneTimePassword
  {
    public OneTimePassword(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
    {
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<OneTimePasswordResponse>> ResendOneTimePassword(ResendOneTimePasswordRequest request)
    {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<OneTimePasswordResponse>("OP0103", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<object>> ValidateOneTimePassword(ValidateOneTimePasswordRequest request)
    {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      // Validation yields an untyped object payload. By contrast, ConfirmOneTimePassword in Logon
      // sends the same request type under OP0101 and expects an AccountHolderResponse.
      return RequestManager.SendRequest<object>("OP0107", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }
  }
}
