/*
 * Reads the generic itemLst key into a list of OpenApplicationDetail. DefaultAccountResponse and
 * DebitCardListResponse read the same key into other types.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class OpenApplicationsResponse
	{
		[JsonProperty("itemLst")]
		public List<OpenApplicationDetail> OpenApplnLst { get; set; }
	}
}
