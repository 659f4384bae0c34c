/*
 * Carries two AccountLongForm arrays, PayLst and SrcLst; each has its own converter attribute, so
 * Json.NET handles both through AccountLongFormCustomConverterArray, and any new array property
 * needs the attribute added separately.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer
{
    using Newtonsoft.Json;

    public class InterAccountInitializeResponse 
    {
        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] PayLst { get; set; }

        [JsonConverter(typeof(AccountLongFormCustomConverterArray))]
        public AccountLongForm[] SrcLst { get; set; }       
    }
}
