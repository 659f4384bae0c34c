/*
 * A GatewayException subtype that lets callers tell this failure apart by type while reusing the
 * base message, IsInfo and inner exception.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class TransactionExpiredException : GatewayException
    {
        public TransactionExpiredException(
            string message = null, 
            bool isInfo = false, 
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
