/*
 * Passes the message, IsInfo and inner exception to GatewayException and adds nothing else, so
 * catch blocks can tell this failure apart by type.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class DomainNameResolutionException : GatewayException
    {
        public DomainNameResolutionException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
