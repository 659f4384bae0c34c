/*
 * Logging switches: IsEnabled always reports the compile-time constant false, and calls to Print
 * are compiled away unless the DEBUG symbol is defined.
 */
using System.Diagnostics;

using Obsato.DotNetStandard.IoC;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities
{
    internal class Log
    {
        private const bool _isEnabled = false;

        public static bool IsEnabled => _isEnabled;

        [Conditional("DEBUG")]
        public static void Print(string text)
        {
        }
    }
}
