/*
 * Two modes: ClearText is 0, and therefore the default, and Key is 1.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway
{
  public enum RequestResponseCryptoKeyMethod
  {
    ClearText = 0,
    Key
  }
}
