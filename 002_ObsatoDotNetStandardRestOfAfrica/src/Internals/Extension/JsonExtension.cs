using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Extension
{
  /// <summary>
  /// Newtonsoft deserialisation with the default settings; property names match case-insensitively.
  /// </summary>
  internal static class JsonExtension
  {
    public static T DeserializeObject<T>(this string json)
    {
      return JsonConvert.DeserializeObject<T>(json);
    }

    public static T DeserializeObject<T>(this JToken json)
    {
      return json.ToObject<T>();
    }
  }
}
