namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway.Dto
{
  /// <summary>
  /// The payHdr of a gateway reply: result code and message, the response id that names the
  /// payload, and the forced-upgrade and informational flags.
  /// </summary>
  internal class GatewayClientUnencryptedResponseHeader
  {
    public string ResCde { get; set; }

    public string ResMsg { get; set; }

    public string ResId { get; set; }

    public bool FrcUp { get; set; }

    public bool Info { get; set; }
  }
}
