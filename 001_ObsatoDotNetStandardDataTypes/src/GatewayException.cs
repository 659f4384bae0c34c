using System;

namespace Obsato.DotNetStandard.DataTypes
{
    /// <summary>
    /// A model for exceptions relating to the physical components of the gateway (firewalls,
    /// routers, databases, etc.).
    /// </summary>
    public class GatewayException : Exception
    {
        /// <summary>
        /// Set only at construction. Callers can use it to tell informational failures from errors.
        /// </summary>
        public bool IsInfo { get; }

        /// <summary>
        /// All parameters are optional, so a bare instance has a null message and no inner
        /// exception.
        /// </summary>
        public GatewayException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, innerException)
        {
            IsInfo = isInfo;
        }
    }
}
