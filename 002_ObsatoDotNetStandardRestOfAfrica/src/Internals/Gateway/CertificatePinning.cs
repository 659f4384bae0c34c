using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway
{
  /// <summary>
  /// Pins the gateway's servers: a server certificate is accepted only when its public key is one
  /// of the pinned keys and its common name is one of the server names. The pins stand in for the
  /// certificate chain check, so a pinned self-signed certificate is accepted. Only https
  /// connections present a certificate, so plain http URLs are not checked.
  /// </summary>
  public class CertificatePinning
  {
    private List<string> _publicKeys = new List<string>();
    private List<string> _serverNames = new List<string>();

    /// <summary>
    /// Sets the pins: public keys as X509Certificate.GetPublicKeyString writes them, and the
    /// common names. Both hosts share the one combined set.
    /// </summary>
    public void Initialize(List<string> publicKeys, List<string> serverNames)
    {
      _publicKeys = publicKeys;
      _serverNames = serverNames;
    }

    /// <summary>
    /// The TLS validation callback of the gateway's HTTP handler. A refused certificate fails the
    /// request, which the request manager reports as a TrustException.
    /// </summary>
    public bool ValidateServerCertificate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
      if (certificate == null)
      {
        return false;
      }

      var publicKey = certificate.GetPublicKeyString();
      var commonName = certificate.GetNameInfo(X509NameType.SimpleName, false);

      return _publicKeys.Any(key => string.Equals(key, publicKey, StringComparison.OrdinalIgnoreCase))
        && _serverNames.Any(name => string.Equals(name, commonName, StringComparison.OrdinalIgnoreCase));
    }
  }
}
