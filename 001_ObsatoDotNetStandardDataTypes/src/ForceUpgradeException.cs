/*
 * A GatewayException subtype with no extra state that tells catchers which failure occurred
 * through its type alone.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class ForceUpgradeException : GatewayException
    {
        public ForceUpgradeException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
