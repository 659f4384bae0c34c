/*
 * Adds nothing to LoanTopupCalculationDetail; validation returns the same calculation fields.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class LoanTopupValidateResponse : LoanTopupCalculationDetail
    {
    }
}
