/*
 * Forwards the message, IsInfo and inner exception to GatewayException and exists so callers can
 * catch this failure by its type.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class RegistrationException : GatewayException
    {
        public RegistrationException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
