/*
 * Tags a failure by its exception type only; the message, IsInfo flag and inner exception go
 * unchanged to GatewayException.
 */
using System;

namespace Obsato.DotNetStandard.DataTypes
{
    public class BeneficiarySaveException : GatewayException
    {
        public BeneficiarySaveException(
            string message = null,
            bool isInfo = false,
            Exception innerException = null
            ) : base(message, isInfo, innerException)
        {
        }
    }
}
