/*
 * Holds mobile number, email, Name and MobileCountryCode strings, plus CustActs read through
 * AccountLongFormCustomConverterArray, as in InitializeResponse.SrcLst and AliasResponse.CustActs.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.OvjectValueConverter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class CustomerContactDetailsResponse
    {
        public string MobileNumber { get; set; }

        public string EmailId { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] CustActs { get; set; }

        public string Name { get; set; }

        public string MobileCountryCode { get; set; }
    }
}
