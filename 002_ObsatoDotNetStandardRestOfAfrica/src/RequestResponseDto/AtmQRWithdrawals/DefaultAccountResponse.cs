/*
 * Reads the itemLst key into a DefaultAccount array named DefaultAcct; the array is null when the
 * key is absent.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AtmQRWithdrawals
{
    public class DefaultAccountResponse
    {
        [JsonProperty("itemLst")]
        public DefaultAccount[] DefaultAcct { get; set; }
    }
}
