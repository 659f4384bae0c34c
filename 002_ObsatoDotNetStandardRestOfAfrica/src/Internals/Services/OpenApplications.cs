/*
 * Lists open account applications through the gateway with a single call. The call goes through
 * the shared RequestManager under OP0474, with Key for both crypto methods and the environment
 * URL. The class holds nothing beyond what ServiceBase receives.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
  internal class OpenApplications : ServiceBase, IOpenApplications
  {
    public OpenApplications(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) : base(
      requestManager, gatewayClientInformation, environment) {
    }

    /// <summary>
    /// Lists the open account applications.
    /// </summary>
    public Task<GatewayClientResponse<OpenApplicationsResponse>> ListOpenApplications()
    {
      // No request object is taken, so the dictionary starts empty and every parameter sent comes
      // from IncludeInformation.
      var requestParams = new Dictionary<string, string>();
      GatewayClientInformation.IncludeInformation(requestParams);

      return RequestManager.SendRequest<OpenApplicationsResponse>("OP0474", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, this.Environment.Url);
    }
  }
}
