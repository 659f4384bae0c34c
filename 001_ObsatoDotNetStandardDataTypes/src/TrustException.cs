/*
 * Marks this failure by type alone and gives the message, IsInfo and inner exception to
 * GatewayException.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class TrustException : GatewayException
    {
        public TrustException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
