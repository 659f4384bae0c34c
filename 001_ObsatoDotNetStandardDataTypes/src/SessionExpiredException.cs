/*
 * A GatewayException subtype with no state of its own whose type alone marks the failure for the
 * code that catches it.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class SessionExpiredException : GatewayException
    {
        public SessionExpiredException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
