/*
 * Marks one category of gateway failure by its type alone, passing the message, info flag and
 * inner exception to GatewayException.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class ASMException : GatewayException
    {
        public ASMException(string message = null, bool isInfo = false, Exception innerException = null)
            : base(message, isInfo, innerException)
        {
        }
    }
}
