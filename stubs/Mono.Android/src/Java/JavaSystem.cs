// Stand-in for Java.Lang.JavaSystem (java.lang.System): the phone's system properties. Of these,
// only the proxy that the phone's network is set to use is known: the device setting
// LORVOVIO_DEVICE_PROXY, as host:port; unset, the phone uses no proxy.
using System;

namespace Java.Lang
{
    public static class JavaSystem
    {
        private const string ProxyVariable = "LORVOVIO_DEVICE_PROXY";

        /// <summary>The property's value, null when it is not set.</summary>
        public static string GetProperty(string key)
        {
            var proxy = Environment.GetEnvironmentVariable(ProxyVariable);
            var separator = proxy?.LastIndexOf(':') ?? -1;
            if (separator <= 0)
            {
                return null;
            }

            switch (key)
            {
                case "http.proxyHost": return proxy.Substring(0, separator);
                case "http.proxyPort": return proxy.Substring(separator + 1);
                default: return null;
            }
        }
    }
}
