/*
 * Turns any object into a flat string-to-string map. It serializes the object to JSON with
 * camel-case names, reads that JSON back as Dictionary<string,string>, drops null values and trims
 * the rest.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities
{
    public static class RequestHelper
    {
        public static Dictionary<string, string> GetStringDictionary(this object obj)
        {
            // Camel casing applies to every key, explicit JsonProperty names included: "AcctTyp"
            // is sent as "acctTyp".
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };
            // A null obj serializes to JSON null, which reads back as a null dictionary, so Where
            // throws. A property holding a nested object or array cannot be read back as a string
            // value.
            var dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(JsonConvert.SerializeObject(obj, serializerSettings))
                .Where(pair => pair.Value != null)
                .ToDictionary(pair => pair.Key, pair => pair.Value);
            // The loop walks a copy of the keys so it can assign into the dictionary while
            // iterating. A whitespace-only value becomes an empty string and stays in the map.
            foreach (var key in new List<string>(dictionary.Keys))
            {
                dictionary[key] = dictionary[key]?.Trim();
            }
            return dictionary;
        }
    }
}
