using System;

namespace Obsato.DotNetStandard.DataTypes
{
    /// <summary>
    /// A model for exceptions relating to the server-side logic of the app, as opposed to the
    /// physical components of the server.
    /// </summary>
    public class ServerException : GatewayException
    {
        /// <summary>
        /// Takes the same optional message, info flag and inner exception as GatewayException.
        /// </summary>
        public ServerException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
