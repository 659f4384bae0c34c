/*
 * Result of validating an ATM QR code: merchant name, currency, a list of amount options, and
 * source accounts read through AccountLongFormCustomConverterArray.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AtmQRWithdrawals
{
    public class AtmQRCodeValidateResponse
    {
        [JsonProperty("merchNm")]
        public string MerchantNm { get; set; }

        /// <summary>
        /// Currency code of the ATM Per day limit ()
        /// </summary>
        [JsonProperty("ccy")]
        public string Currency { get; set; }

        /// <summary>
        /// The amount options stay strings, so they display as sent but must be parsed before they
        /// are compared or summed.
        /// </summary>
        [JsonProperty("amtLst")]
        public List<string> FastCashOptionsList { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        [JsonProperty("srcLst")]
        public AccountLongForm[] SrcLst { get; set; }

    }
}
