/*
 * Inherits TxnRefNo and the OTP text fields from the RequestResponseDto base, adds Status and a
 * ListItemAlias list, and reads CustActs through AccountLongFormCustomConverterArray under
 * Newtonsoft.Json.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.OvjectValueConverter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class AliasResponse : OneTimePasswordResponse
    {
        public string Status { get; set; }

        public List<ListItemAlias> AliasList { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] CustActs { get; set; }
    }
}
