using System;

namespace Obsato.DotNetStandard.DataTypes
{
    /// <summary>
    /// A model for exceptions relating to the multiple attempts to contact the gateway server
    /// failed.
    /// </summary>
    public class NoServiceException : GatewayException
    {
        /// <summary>
        /// Takes the same optional message, info flag and inner exception as GatewayException.
        /// </summary>
        public NoServiceException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
