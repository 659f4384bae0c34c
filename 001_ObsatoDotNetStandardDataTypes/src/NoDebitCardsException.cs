/*
 * Carries no data beyond what GatewayException keeps, so the type alone tells catchers which
 * failure occurred.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class NoDebitCardsException : GatewayException
    {
        public NoDebitCardsException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
