/*
 * Holds a single AccountLongForm in ActDetls.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryObsatoAccountLookupResponse 
    {

        /// <summary>
        /// Json.NET reads and writes this property through AccountLongFormCustomConverter instead
        /// of its default object handling.
        /// </summary>
        [JsonConverter(typeof(AccountLongFormCustomConverter))]
        public AccountLongForm ActDetls { get; set; }
        
    }
}
