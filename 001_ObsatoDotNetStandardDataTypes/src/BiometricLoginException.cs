/*
 * Adds no state of its own: callers tell it apart by type, while GatewayException keeps the
 * message, IsInfo and inner exception.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class BiometricLoginException : GatewayException
    {
        public BiometricLoginException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
