using System.Text;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Extension
{
  internal static class ByteArrayExtension
  {
    /// <summary>
    /// Decodes the bytes as UTF-8 text.
    /// </summary>
    public static string GetString(this byte[] bytes)
    {
      return Encoding.UTF8.GetString(bytes);
    }
  }
}
