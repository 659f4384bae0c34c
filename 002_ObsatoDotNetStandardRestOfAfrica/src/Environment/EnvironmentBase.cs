using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment
{
  /// <summary>
  /// Where a service sends its requests and how the server's certificate is pinned. The values
  /// are loaded from the app's environment settings.
  /// </summary>
  public abstract class EnvironmentBase
  {
    /// <summary>
    /// The one endpoint that every request of the services using this environment is posted to.
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// The public keys a server certificate may carry, as X509Certificate.GetPublicKeyString
    /// writes them (hexadecimal). Checked only for https URLs.
    /// </summary>
    public IEnumerable<string> PublicKeyStrings { get; set; } = new List<string>();

    /// <summary>
    /// The common name the server certificate must carry. Checked only for https URLs.
    /// </summary>
    public string CommonName { get; set; }
  }
}
