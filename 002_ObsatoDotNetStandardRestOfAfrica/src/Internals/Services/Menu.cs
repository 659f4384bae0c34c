/*
 * Requests the menu from the gateway. GetMenu flattens the MenuRequest into a string dictionary
 * with RequestHelper, lets GatewayClientInformation add client details, and sends it through the
 * shared RequestManager under OP0657, with Key for both crypto methods and the environment URL.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
  internal class Menu : ServiceBase, IMenu
  {
    public Menu(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment) : base(
        requestManager, gatewayClientInformation, gatewayEnvironment) {
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<MenuResponse>> GetMenu(MenuRequest request) {
      var requestParameters = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParameters);

      // The task is returned without awaiting, so errors raised while building the parameters are
      // thrown directly from GetMenu rather than through the task.
      return RequestManager.SendRequest<MenuResponse>("OP0657", requestParameters,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, this.Environment.Url);
    }
  }
}
