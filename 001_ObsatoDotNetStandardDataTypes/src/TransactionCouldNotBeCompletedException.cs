/*
 * Adds no members: the message, IsInfo flag and inner exception go straight to GatewayException,
 * and the type alone names the failure for catch blocks.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class TransactionCouldNotBeCompletedException : GatewayException
    {
        public TransactionCouldNotBeCompletedException(
            string message = null, 
            bool isInfo = false, 
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
