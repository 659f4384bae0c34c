namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway.Dto
{
  /// <summary>
  /// The envelope of every gateway reply once it is decrypted:
  /// {"payHdr":{…},"payData":{…}}. The property names are the JSON names.
  /// </summary>
  internal class GatewayClientUnencryptedResponse
  {
    public GatewayClientUnencryptedResponseHeader payHdr { get; set; }

    /// <summary>
    /// The operation's payload, left as parsed JSON until the response id picks its type; null
    /// when the gateway sends none.
    /// </summary>
    public object payData { get; set; }
  }
}
