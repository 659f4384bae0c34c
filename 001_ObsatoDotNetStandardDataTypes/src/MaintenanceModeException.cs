/*
 * Distinguishes this failure by type alone, while the message, IsInfo and inner exception pass
 * through to GatewayException.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class MaintenanceModeException : GatewayException
    {
        public MaintenanceModeException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
