namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment
{
  /// <summary>
  /// URL and certificate pinning keys of the bank's gateway, used by every service except points
  /// of interest.
  /// </summary>
  public class GatewayEnvironment : EnvironmentBase
  {
  }
}
