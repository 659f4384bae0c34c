/*
 * Sends all three constructor arguments to GatewayException unchanged, so the class serves only as
 * a distinct type for callers to catch.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class ForceUpgradeNoticeException : GatewayException
    {
        public ForceUpgradeNoticeException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
