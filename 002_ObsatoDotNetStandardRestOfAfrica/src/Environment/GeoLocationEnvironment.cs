namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment
{
  /// <summary>
  /// URL and certificate pinning keys of the geolocation service that answers the points of
  /// interest requests.
  /// </summary>
  public class GeoLocationEnvironment : EnvironmentBase
  {
  }
}
