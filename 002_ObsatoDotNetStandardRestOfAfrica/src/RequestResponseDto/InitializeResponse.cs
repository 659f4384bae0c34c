/*
 * Holds source accounts, BeneficiaryList entries and currency code arrays; SrcLst is read and
 * written through AccountLongFormCustomConverterArray under Newtonsoft.Json instead of the default
 * array handling.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.OvjectValueConverter;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class InitializeResponse
    {
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] SrcLst { get; set; }

        public BeneficiaryList[] PayLst { get; set; }

        public CurrencyCodeValue[] CurrLst { get; set; }
    }
}
