/*
 * Adds nothing to CreditCardDetails; it only gives statement responses their own type name.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardStatements : CreditCardDetails
    {

    }
}
